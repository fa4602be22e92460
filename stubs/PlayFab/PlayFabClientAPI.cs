// Stand-in for the PlayFab client API and PlayFab's server: an in-process title with accounts
// (name, password, display name, last login, "GO" balance, inventory, statistics), a catalogue of
// item lifetimes and the statistics the title defines, both set by the host. Every call answers
// at once through its result or error callback; every call but login and register needs a
// logged-in player. Results travel as parsed dictionaries into the models' Deserialize.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PlayFab.ClientModels;
using PlayFab.Internal;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        class Account
        {
            public string Username, Password, DisplayName;
            public DateTime? LastLogin;
            public int Balance;
            public readonly List<KeyValuePair<string, DateTime?>> Inventory = new List<KeyValuePair<string, DateTime?>>();
            public readonly Dictionary<string, int> Statistics = new Dictionary<string, int>();
        }

        static readonly List<Account> s_Accounts = new List<Account>();
        static readonly Dictionary<string, TimeSpan> s_Lifetimes = new Dictionary<string, TimeSpan>();
        static readonly List<string> s_Statistics = new List<string>();
        static Account s_Player;

        // ---- host hooks: the title's definitions ----
        public static void SetItemLifetime(string itemId, TimeSpan lifetime) { s_Lifetimes[itemId] = lifetime; }
        public static void DefineStatistic(string name) { if (!s_Statistics.Contains(name)) s_Statistics.Add(name); }
        public static void Reset() { s_Accounts.Clear(); s_Lifetimes.Clear(); s_Statistics.Clear(); s_Player = null; }

        static void Answer<T>(Dictionary<string, object> json, Action<T> result) where T : PlayFabModelBase, new()
        {
            var r = new T();
            r.Deserialize(json);
            result(r);
        }

        static void Fail(Action<PlayFabError> error, PlayFabErrorCode code, string message)
        {
            error(new PlayFabError { Error = code, ErrorMessage = message });
        }

        static bool LoggedIn(Action<PlayFabError> error)
        {
            if (s_Player == null) Fail(error, PlayFabErrorCode.NotAuthenticated, "Must be logged in to call this method");
            return s_Player != null;
        }

        static string Iso(DateTime d) { return d.ToString("o", CultureInfo.InvariantCulture); }

        static Dictionary<string, object> Item(KeyValuePair<string, DateTime?> item)
        {
            var json = new Dictionary<string, object> { { "ItemId", item.Key } };
            if (item.Value.HasValue) json["Expiration"] = Iso(item.Value.Value);
            return json;
        }

        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> result, Action<PlayFabError> error)
        {
            // Only emptiness is checked here, whereas the real service also rejects a username
            // outside 3 to 20 characters or a password outside 6 to 100 characters.
            if (string.IsNullOrEmpty(request.Username) || string.IsNullOrEmpty(request.Password)) { Fail(error, PlayFabErrorCode.InvalidParams, "Username and Password are required"); return; }
            if (s_Accounts.Any(a => a.Username == request.Username)) { Fail(error, PlayFabErrorCode.UsernameNotAvailable, "Username not available"); return; }
            var account = new Account { Username = request.Username, Password = request.Password, LastLogin = DateTime.UtcNow };
            s_Accounts.Add(account);
            s_Player = account;
            Answer(new Dictionary<string, object>(), result);
        }

        public static void LoginWithPlayFab(LoginWithPlayFabRequest request, Action<LoginResult> result, Action<PlayFabError> error)
        {
            var account = s_Accounts.FirstOrDefault(a => a.Username == request.Username);
            if (account == null) { Fail(error, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
            if (account.Password != request.Password) { Fail(error, PlayFabErrorCode.InvalidUsernameOrPassword, "Invalid username or password"); return; }
            account.LastLogin = DateTime.UtcNow;
            s_Player = account;
            Answer(new Dictionary<string, object>(), result);
        }

        public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> result, Action<PlayFabError> error)
        {
            if (!LoggedIn(error)) return;
            var title = new Dictionary<string, object>();
            if (s_Player.LastLogin.HasValue) title["LastLogin"] = Iso(s_Player.LastLogin.Value);
            Answer(new Dictionary<string, object> { { "AccountInfo", new Dictionary<string, object> { { "TitleInfo", title } } } }, result);
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> result, Action<PlayFabError> error)
        {
            if (!LoggedIn(error)) return;
            s_Player.DisplayName = request.DisplayName;
            Answer(new Dictionary<string, object>(), result);
        }

        public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> result, Action<PlayFabError> error)
        {
            if (!LoggedIn(error)) return;
            // The request's VirtualCurrency is ignored, so an account has a single balance
            // whatever currency code is named, unlike PlayFab, which keeps a separate balance for
            // each currency the title defines.
            s_Player.Balance += request.Amount;
            Answer(new Dictionary<string, object> { { "Balance", (long)s_Player.Balance } }, result);
        }

        /// <summary>Takes the request's price from the balance; an item with a lifetime expires after it.</summary>
        public static void PurchaseItem(PurchaseItemRequest request, Action<PurchaseItemResult> result, Action<PlayFabError> error)
        {
            if (!LoggedIn(error)) return;
            // VirtualCurrency and CatalogVersion are ignored, and any ItemId and Price are taken
            // as sent; the real service looks the item up in the catalogue and rejects a price or
            // currency that does not match it.
            if (s_Player.Balance < request.Price) { Fail(error, PlayFabErrorCode.InsufficientFunds, "Insufficient funds"); return; }
            s_Player.Balance -= request.Price;
            TimeSpan life;
            var item = new KeyValuePair<string, DateTime?>(request.ItemId, s_Lifetimes.TryGetValue(request.ItemId, out life) ? DateTime.UtcNow + life : (DateTime?)null);
            s_Player.Inventory.Add(item);
            Answer(new Dictionary<string, object>(), result);
        }

        /// <summary>Items past their expiration are gone.</summary>
        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> result, Action<PlayFabError> error)
        {
            if (!LoggedIn(error)) return;
            s_Player.Inventory.RemoveAll(i => i.Value.HasValue && i.Value.Value <= DateTime.UtcNow);
            Answer(new Dictionary<string, object> { { "Inventory", s_Player.Inventory.Select(i => (object)Item(i)).ToList() } }, result);
        }

        /// <summary>Every statistic the title defines (0 until set), and the player's own.</summary>
        public static void GetUserStatistics(GetUserStatisticsRequest request, Action<GetUserStatisticsResult> result, Action<PlayFabError> error)
        {
            if (!LoggedIn(error)) return;
            var stats = s_Statistics.ToDictionary(s => s, s => (object)0L);
            foreach (var s in s_Player.Statistics) stats[s.Key] = (long)s.Value;
            Answer(new Dictionary<string, object> { { "UserStatistics", stats } }, result);
        }

        public static void UpdateUserStatistics(UpdateUserStatisticsRequest request, Action<UpdateUserStatisticsResult> result, Action<PlayFabError> error)
        {
            if (!LoggedIn(error)) return;
            foreach (var s in request.UserStatistics) s_Player.Statistics[s.Key] = s.Value;
            Answer(new Dictionary<string, object>(), result);
        }

        /// <summary>Host view: a statistic of the logged-in player.</summary>
        public static int Statistic(string name) { int v; return s_Player != null && s_Player.Statistics.TryGetValue(name, out v) ? v : 0; }
    }
}
