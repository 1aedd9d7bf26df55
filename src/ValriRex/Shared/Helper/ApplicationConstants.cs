/*
 * Keeps one process-wide, nullable system settings object in a static property.
 */
using ValriRex.Shared.Models.SystemCore;

namespace ValriRex.Shared.Helper;

public static class ApplicationConstants
{
    public static SystemSettingModel? ApplicationSystemSettingsModel { get; set; }
}
