// Part of the in-memory API stand-in: a plain stand-in for the sign-in routes under api/auth.
// It keeps users in memory and one signed-in user at a time, with no cookies or tokens.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ValriRex.ApiStandIn;

public class Accounts
{
    private class User
    {
        public string UserId { get; } = Guid.NewGuid().ToString();
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
        public string? ParentUserId { get; set; }
        public Dictionary<string, string> Claims { get; set; } = new();
        public bool EmailVerified { get; set; }
        public bool ResetRequested { get; set; }
    }

    private readonly List<User> users = new();
    private readonly RecordStore records;
    private User? signedIn;
    private JsonNode settings = new JsonObject();

    public Accounts(RecordStore records)
    {
        this.records = records;
    }

    public string? SignedInName => signedIn?.UserName;

    /// <summary>
    /// Errors are 400 with the message as a JSON string.
    /// </summary>
    public IResult Handle(string action, IQueryCollection query, JsonNode? body, IFormCollection? form)
    {
        string Field(string name) => body?[name]?.GetValue<string>() ?? "";
        User? Named(string name) => users.Find(u => u.UserName == name);
        User? user;
        switch (action)
        {
            case "register":
            case "createuser":
                if (Field("userName") == "" || Named(Field("userName")) != null) return Results.BadRequest("The user name is empty or taken");
                user = new User { UserName = Field("userName"), Password = Field("password"), ParentUserId = action == "createuser" ? signedIn?.UserId : null };
                users.Add(user);
                return Results.Ok(Describe(user));
            case "login":
                user = Named(Field("userName"));
                if (user == null || user.Password != Field("password")) return Results.BadRequest("Invalid user name or password");
                signedIn = user;
                records.Activity(user.UserName, "signed in");
                return Results.Ok(Describe(user));
            case "logout":
                records.Activity(signedIn?.UserName, "signed out");
                signedIn = null;
                return Results.Ok();
            case "currentuserinfo":
                return Results.Ok(signedIn == null ? new { isAuthenticated = false } : Describe(signedIn));
            case "getallusers":
                return Results.Ok(users.Select(Describe));
            case "getallusersbyparentuserid":
                return Results.Ok(users.Where(u => u.ParentUserId == query["ParentUserId"]).Select(Describe));
            case "getcountbyparentuserid":
                return Results.Ok(users.Count(u => u.ParentUserId == query["ParentUserId"]));
            case "getsingleuser":
                user = users.Find(u => u.UserId == query["userId"]);
                return user == null ? Results.NotFound() : Results.Ok(Describe(user));
            case "updateuserinfo":
            case "updateuserinfoforcefully":
                user = users.Find(u => u.UserId == Field("userId"));
                if (user == null || action == "updateuserinfo" && user != signedIn) return Results.BadRequest("Only the signed-in user can be updated");
                user.UserName = Field("userName");
                user.Claims = body!["claims"]?.Deserialize<Dictionary<string, string>>() ?? new();
                return Results.Ok(Describe(user));
            case "changepassword":
                if (signedIn == null || signedIn.Password != Field("oldPassword")) return Results.BadRequest("The old password is wrong");
                signedIn.Password = Field("newPassword");
                return Results.Ok();
            case "changepasswordforcefully":
                user = users.Find(u => u.UserId == query["userId"]);
                if (user == null || query["newPassoword"] == "") return Results.BadRequest("Unknown user or empty password");
                user.Password = query["newPassoword"].ToString();
                return Results.Ok();
            case "forgotpasswordrequest":
            case "verifyemailaddress":
                user = Named(Field("userName"));
                if (user == null) return Results.BadRequest("Unknown user");
                if (action == "forgotpasswordrequest") user.ResetRequested = true; else user.EmailVerified = true;
                return Results.Ok();
            case "resetpassword":
                user = Named(Field("userName"));
                if (user?.ResetRequested != true) return Results.BadRequest("No password reset was requested");
                user.Password = Field("newPassword");
                user.ResetRequested = false;
                return Results.Ok();
            case "getsystemsettings":
                return Results.Ok(settings);
            case "savesystemsettings":
                settings = body!;
                return Results.Ok(settings);
            case "updateprofileimage":
                return Results.Ok(form!.Files.Select(f => records.Keep(f, "")).ToList());
            case "singleupdateprofileimage":
                return Results.Ok(records.Keep(form!.Files[0], ""));
        }
        return Results.NotFound();
    }

    private object Describe(User user) => new
    {
        isAuthenticated = user == signedIn,
        userId = user.UserId,
        userName = user.UserName,
        parentUserId = user.ParentUserId,
        claims = user.Claims,
    };
}
