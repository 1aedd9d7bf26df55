/*
 * Holds only an optional application name, null until set.
 */
namespace ValriRex.Shared.Models.SystemCore;

public class SystemSettingModel
{
    public string? ApplicationName { get; set; }
}
