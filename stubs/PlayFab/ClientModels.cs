// Stand-in for the PlayFab client SDK's models: the requests the scripts send, and the results,
// which fill themselves from a parsed key-to-value dictionary through PlayFabModelBase.Deserialize.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PlayFab.Internal;

namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        InvalidParams = 1000,
        AccountNotFound = 1001,
        UsernameNotAvailable = 1009,
        InsufficientFunds = 1059,
        NotAuthenticated = 1074,
        InvalidUsernameOrPassword = 1142
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
    }

    /// <summary>Reads the values a parsed JSON object holds.</summary>
    static class Json
    {
        public static object Get(Dictionary<string, object> json, string key) { object v; return json != null && json.TryGetValue(key, out v) ? v : null; }
        public static string Str(Dictionary<string, object> json, string key) { return Get(json, key) as string; }
        public static int Int(Dictionary<string, object> json, string key) { var v = Get(json, key); return v == null ? 0 : Convert.ToInt32(v, CultureInfo.InvariantCulture); }
        public static DateTime? Date(Dictionary<string, object> json, string key)
        {
            var s = Str(json, key);
            return s == null ? (DateTime?)null : DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
        public static Dictionary<string, object> Obj(Dictionary<string, object> json, string key) { return Get(json, key) as Dictionary<string, object>; }
        public static List<T> List<T>(Dictionary<string, object> json, string key) where T : PlayFabModelBase, new()
        {
            var list = Get(json, key) as List<object> ?? new List<object>();
            return list.Select(o => { var m = new T(); m.Deserialize((Dictionary<string, object>)o); return m; }).ToList();
        }
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithPlayFabRequest { public string Username; public string Password; }
    public class RegisterPlayFabUserRequest { public string Username; public string Password; }
    public class PurchaseItemRequest { public string ItemId; public string VirtualCurrency; public int Price; public string CatalogVersion; }
    public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }
    public class AddUserVirtualCurrencyRequest { public int Amount; public string VirtualCurrency; }
    public class GetUserStatisticsRequest { }
    public class UpdateUserStatisticsRequest { public Dictionary<string, int> UserStatistics; }
    public class GetUserInventoryRequest { }
    public class GetAccountInfoRequest { }

    // Results whose data no script reads.
    public class LoginResult : PlayFabModelBase { public override void Deserialize(Dictionary<string, object> json) { } }
    public class RegisterPlayFabUserResult : PlayFabModelBase { public override void Deserialize(Dictionary<string, object> json) { } }
    public class PurchaseItemResult : PlayFabModelBase { public override void Deserialize(Dictionary<string, object> json) { } }
    public class UpdateUserTitleDisplayNameResult : PlayFabModelBase { public override void Deserialize(Dictionary<string, object> json) { } }
    public class UpdateUserStatisticsResult : PlayFabModelBase { public override void Deserialize(Dictionary<string, object> json) { } }

    /// <summary>
    /// Only ItemId and Expiration are read here, while the SDK's ItemInstance also carries fields
    /// such as ItemInstanceId, PurchaseDate, RemainingUses and CustomData, which have no
    /// counterpart in this stub.
    /// </summary>
    public class ItemInstance : PlayFabModelBase
    {
        public string ItemId;
        public DateTime? Expiration;
        public override void Deserialize(Dictionary<string, object> json)
        {
            ItemId = Json.Str(json, "ItemId");
            Expiration = Json.Date(json, "Expiration");
        }
    }

    public class ModifyUserVirtualCurrencyResult : PlayFabModelBase
    {
        public int Balance;
        public override void Deserialize(Dictionary<string, object> json) { Balance = Json.Int(json, "Balance"); }
    }

    public class GetUserStatisticsResult : PlayFabModelBase
    {
        public Dictionary<string, int> UserStatistics;
        public override void Deserialize(Dictionary<string, object> json)
        {
            var stats = Json.Obj(json, "UserStatistics") ?? new Dictionary<string, object>();
            UserStatistics = stats.ToDictionary(p => p.Key, p => Json.Int(stats, p.Key));
        }
    }

    /// <summary>
    /// Only Inventory is filled, and it is an empty list when the key is missing; the SDK's result
    /// also holds the player's VirtualCurrency balances, which this stub leaves out.
    /// </summary>
    public class GetUserInventoryResult : PlayFabModelBase
    {
        public List<ItemInstance> Inventory;
        public override void Deserialize(Dictionary<string, object> json) { Inventory = Json.List<ItemInstance>(json, "Inventory"); }
    }

    /// <summary>
    /// Of the SDK's title info, this keeps only LastLogin; DisplayName, Created and FirstLogin are
    /// not modelled.
    /// </summary>
    public class UserTitleInfo : PlayFabModelBase
    {
        public DateTime? LastLogin;
        public override void Deserialize(Dictionary<string, object> json) { LastLogin = Json.Date(json, "LastLogin"); }
    }

    public class UserAccountInfo : PlayFabModelBase
    {
        public UserTitleInfo TitleInfo;
        public override void Deserialize(Dictionary<string, object> json)
        {
            TitleInfo = new UserTitleInfo();
            TitleInfo.Deserialize(Json.Obj(json, "TitleInfo"));
        }
    }

    public class GetAccountInfoResult : PlayFabModelBase
    {
        public UserAccountInfo AccountInfo;
        public override void Deserialize(Dictionary<string, object> json)
        {
            AccountInfo = new UserAccountInfo();
            AccountInfo.Deserialize(Json.Obj(json, "AccountInfo"));
        }
    }
}
