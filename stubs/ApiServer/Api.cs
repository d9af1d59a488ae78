// Stands in for the app's back-office REST API: the endpoints the app calls, over in-memory data seeded
// from a JSON file. Every answer is the wrapped envelope {api_response:{response_code,...}}.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer;

sealed class ApiError(string code, string message) : Exception(message)
{
    public string Code { get; } = code;
}

sealed class Api(JObject db)
{
    const StringComparison NoCase = StringComparison.OrdinalIgnoreCase;
    const double GiftPoints = 50;
    static readonly string[] QueryKeys = { "token", "customer_code_365", "user_code_365", "code_type", "active_type",
        "customerNumber", "phoneRegion", "customerType", "customerCode", "page", "pageSize" };

    public string ImagesUrl { get; set; } = "";

    public JObject Handle(string method, string path, Dictionary<string, string> q, string body)
    {
        try
        {
            return (method, path) switch
            {
                ("POST", "check_b2b_user") => CheckUser(Sec(body, "user")),
                ("GET", "customer") => GetCustomer(Need(q, "customer_code_365")),
                ("POST", "customer") => PostCustomer(Sec(body, "customer")),
                ("PUT", "customer") => PutCustomer(Sec(body, "customer")),
                ("GET", "b2b_user") => GetUser(Need(q, "user_code_365"), Need(q, "code_type")),
                ("POST", "b2b_user") => PostUser(Sec(body, "b2b_user")),
                ("PUT", "b2b_user") => PutUser(Sec(body, "b2b_user")),
                ("PUT", "b2b_user_change_password") => ChangePassword(Sec(body, "b2b_user")),
                ("GET", "customer_by_phone") => ByPhone(Need(q, "customerNumber"), q.GetValueOrDefault("customerType")),
                ("POST", "sms_validation") => Sms(Sec(body, "sms_validation")),
                ("POST", "acquire_gift_points_on_register") => Gift(Sec(body, "filter_define")),
                ("GET", "list_user_defined_fields") => Ok("list_user_defined_fields", new JArray(Rows("user_defined_fields"))),
                ("GET", "list_stores") => Ok("list_stores", new JArray(Rows("stores")
                    .Where(s => !Eq(q.GetValueOrDefault("active_type"), "active") || Flag(s, "active") != false))),
                ("GET", "settings") => Ok("settings", new JObject { ["image_model_location"] = ImagesUrl }),
                ("GET", "list_loyalty_member_type") => Ok("loyalty_member_types", new JArray(Rows("loyalty_member_types"))),
                ("POST", "list_loyalty_invoices") => Invoices(Sec(body, "filter_define")),
                ("POST", "list_models") => Models(Sec(body, "filter_define")),
                ("POST", "list_stock_stores_item") => Stock(Sec(body, "filter_define")),
                _ => throw new ApiError("120", $"This server has no {method} /{path} endpoint."),
            };
        }
        catch (ApiError e) { return Env(e.Code, e.Message); }
        catch (JsonException e) { return Env("120", "The request is not valid JSON: " + e.Message); }
        catch (Exception e) { return Env("120", "The request could not be processed: " + e.Message); }
    }

    // ---- endpoints ----

    JObject CheckUser(JObject u)
    {
        var name = S(u, "user_name_365") ?? "";
        var user = FindUser("user_name_365", name) ?? throw new ApiError("305", $"There is no user named \"{name}\".");
        if (S(u, "user_password_365") != S(user, "user_password"))
            throw new ApiError("305", $"The password for user \"{name}\" is not correct.");
        var code = S(user, "customer_code_365") ?? "";
        var c = FindCustomer(code) ?? throw new ApiError("305", $"User \"{name}\" has no customer record.");
        if (Flag(c, "active") == false) throw new ApiError("306", $"The account of user \"{name}\" has been deactivated.");
        return Env("1", "OK", code);
    }

    JObject GetCustomer(string code) =>
        Ok("customer", (FindCustomer(code) ?? throw new ApiError("500", $"There is no customer with code \"{code}\".")).DeepClone());

    JObject PostCustomer(JObject c)
    {
        var code = S(c, "customer_code");
        if (string.IsNullOrWhiteSpace(code)) throw new ApiError("120", "The customer has no customer_code.");
        if (FindCustomer(code) != null) throw new ApiError("303", $"A customer with code \"{code}\" already exists.");
        var n = new JObject
        {
            ["customer_code_365"] = code, ["is_company"] = false, ["first_name"] = "", ["last_name"] = "", ["gender"] = "M",
            ["date_of_birth"] = "", ["tel_1"] = "", ["sms"] = "", ["email"] = "", ["town"] = "", ["country_code_iso2"] = "CY",
            ["store_code_365"] = "100", ["active"] = true, ["category_code_365"] = "", ["category_2_code_365"] = "",
            ["loyalty_factor"] = 1, ["default_price"] = 1, ["points_balance"] = 0.0, ["points_ever_balance"] = 0.0,
            ["autoemail"] = false, ["autosms"] = false,
        };
        ApplyCustomer(n, c);
        ((JArray)db["customers"]!).Add(n);
        return Env("1", $"Customer \"{code}\" was created.", code);
    }

    JObject PutCustomer(JObject c)
    {
        var code = S(c, "customer_code_365") ?? "";
        var target = FindCustomer(code) ?? throw new ApiError("500", $"There is no customer with code \"{code}\".");
        var copy = (JObject)target.DeepClone();
        ApplyCustomer(copy, c);
        target.Replace(copy);
        return Env("1", $"Customer \"{code}\" was updated.", code);
    }

    static void ApplyCustomer(JObject target, JObject src)
    {
        // A date of birth of "0001-01-01" is the app's "none picked"; it is stored blank.
        foreach (var key in new[] { "first_name", "last_name", "gender", "date_of_birth", "tel_1", "sms", "email", "town",
                     "country_code_iso2", "store_code_365", "category_code_365", "category_2_code_365" })
            if (S(src, key) is { } v) target[key] = key == "gender" ? v.ToUpperInvariant() : key == "date_of_birth" && v == "0001-01-01" ? "" : v;
        if (S(src, "category_code_2_365") is { } cat2) target["category_2_code_365"] = cat2;
        foreach (var key in new[] { "is_company", "active", "autoemail", "autosms" })
            if (Flag(src, key) is { } f) target[key] = f;
        if (S(src, "loyalty_factor") is { } lf) target["loyalty_factor"] = double.Parse(lf, System.Globalization.CultureInfo.InvariantCulture);
        if (S(src, "default_price") is { } dp) target["default_price"] = (int)double.Parse(dp, System.Globalization.CultureInfo.InvariantCulture);
        if (string.IsNullOrWhiteSpace(S(target, "first_name")) && Flag(target, "is_company") != true)
            throw new ApiError("307", "The first name is missing.");
        if (string.IsNullOrWhiteSpace(S(target, "last_name"))) throw new ApiError("308", "The last name is missing.");
        if (S(target, "gender") is not ("M" or "F")) throw new ApiError("120", "The gender must be \"M\" or \"F\".");
        var dob = S(target, "date_of_birth");
        if (!string.IsNullOrEmpty(dob) && !DateTime.TryParseExact(dob, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out _))
            throw new ApiError("120", $"The date of birth \"{dob}\" is not in the form yyyy-MM-dd.");
    }

    JObject GetUser(string code, string type)
    {
        var key = type switch
        {
            "user_name" => "user_name_365",
            "customer_code_365" => "customer_code_365",
            _ => throw new ApiError("310", $"The code_type \"{type}\" is not user_name or customer_code_365."),
        };
        var user = FindUser(key, code) ?? throw new ApiError("500", $"There is no user with {type} \"{code}\".");
        return Ok("b2b_user", UserOut(user));
    }

    JObject PostUser(JObject u)
    {
        var name = S(u, "user_name_365");
        var code = S(u, "customer_code_365") ?? "";
        if (string.IsNullOrWhiteSpace(name)) throw new ApiError("307", "The user name is missing.");
        if (FindCustomer(code) == null) throw new ApiError("305", $"There is no customer with code \"{code}\" to attach the login to.");
        if (FindUser("user_name_365", name) != null) throw new ApiError("303", $"The user name \"{name}\" is already taken.");
        if (FindUser("customer_code_365", code) != null) throw new ApiError("303", $"Customer \"{code}\" already has a login.");
        if (string.IsNullOrEmpty(S(u, "user_password"))) throw new ApiError("120", "The password is missing.");
        var n = new JObject { ["customer_code_365"] = code, ["user_name_365"] = name };
        for (int i = 1; i <= 4; i++) n[$"boolean_field_0{i}_value"] = false;
        ApplyUser(n, u);
        ((JArray)db["b2b_users"]!).Add(n);
        return Env("1", $"User \"{name}\" was created.", name);
    }

    JObject PutUser(JObject u)
    {
        var code = S(u, "customer_code_365") ?? "";
        var user = FindUser("customer_code_365", code) ?? throw new ApiError("500", $"There is no user for customer \"{code}\".");
        var name = S(u, "user_name_365");
        if (!string.IsNullOrWhiteSpace(name) && FindUser("user_name_365", name) is { } other && other != user)
            throw new ApiError("303", $"The user name \"{name}\" is already taken.");
        var copy = (JObject)user.DeepClone();
        if (!string.IsNullOrWhiteSpace(name)) copy["user_name_365"] = name;
        ApplyUser(copy, u);
        user.Replace(copy);
        return Env("1", $"User \"{S(copy, "user_name_365")}\" was updated.", S(copy, "user_name_365"));
    }

    // Null values mean "unchanged"; flags accept JSON booleans and "Y"/"N".
    static void ApplyUser(JObject target, JObject src)
    {
        foreach (var key in new[] { "user_password", "max_items_to_order", "max_time_to_order", "date_field_01_value",
                     "date_field_02_value", "date_field_03_value", "date_field_04_value", "date_field_05_value" })
            if (S(src, key) is { } v) target[key] = v;
        for (int i = 1; i <= 4; i++)
            if (Flag(src, $"boolean_field_0{i}_value") is { } f) target[$"boolean_field_0{i}_value"] = f;
    }

    JObject ChangePassword(JObject u)
    {
        var code = S(u, "customer_code_365") ?? "";
        var user = FindUser("customer_code_365", code) ?? FindUser("user_name_365", S(u, "user_name_365") ?? "")
            ?? throw new ApiError("500", $"There is no user for customer \"{code}\".");
        var pw = S(u, "user_password");
        if (string.IsNullOrEmpty(pw)) throw new ApiError("308", "The new password is missing.");
        user["user_password"] = pw;
        return Env("1", $"The password of user \"{S(user, "user_name_365")}\" was changed.", S(user, "user_name_365"));
    }

    JObject ByPhone(string number, string? type)
    {
        var digits = number.Trim().TrimStart('+');
        if (digits.Length < 6 || !digits.All(char.IsAsciiDigit))
            throw new ApiError("304", $"\"{number}\" is not a valid telephone number.");
        var c = Rows("customers").FirstOrDefault(x =>
            !(Eq(type, "person") && Flag(x, "is_company") == true) && !(Eq(type, "company") && Flag(x, "is_company") != true)
            && (PhoneMatch(S(x, "tel_1"), digits) || PhoneMatch(S(x, "sms"), digits)));
        var user = c == null ? null : FindUser("customer_code_365", S(c, "customer_code_365") ?? "");
        var result = Env("1", c == null ? $"No customer has the telephone number {number}." : "OK");
        result["customer"] = c?.DeepClone();
        result["b2b_user"] = user == null ? null : UserOut(user);
        return result;
    }

    // Equal digits, or equal once a leading calling code (1-3 digits) is dropped from the longer one.
    static bool PhoneMatch(string? stored, string query)
    {
        var s = new string((stored ?? "").Where(char.IsAsciiDigit).ToArray());
        if (s.StartsWith("00")) s = s[2..];
        if (s.Length < 6) return false;
        var (longer, shorter) = s.Length >= query.Length ? (s, query) : (query, s);
        return longer.EndsWith(shorter) && longer.Length - shorter.Length <= 3;
    }

    JObject Sms(JObject s)
    {
        var phone = S(s, "phone_number");
        var code = S(s, "validation_code");
        if (string.IsNullOrWhiteSpace(phone)) throw new ApiError("120", "The phone number is missing.");
        if (string.IsNullOrWhiteSpace(code)) throw new ApiError("120", "The validation code is missing.");
        Console.WriteLine($"SMS to {phone}: {code}");
        Console.Out.Flush();
        return Env("1", $"The code was sent to {phone}.");
    }

    JObject Gift(JObject f)
    {
        var code = S(f, "customer_code") ?? "";
        var c = FindCustomer(code) ?? throw new ApiError("500", $"There is no customer with code \"{code}\".");
        c["points_balance"] = (double)c["points_balance"]! + GiftPoints;
        c["points_ever_balance"] = (double)c["points_ever_balance"]! + GiftPoints;
        return Env("1", $"{GiftPoints} gift points were added to customer \"{code}\".", code);
    }

    JObject Invoices(JObject f)
    {
        var type = S(f, "invoice_type") ?? "sale";
        var customer = S(f, "invoice_customer_code_selection");
        var number = S(f, "invoice_number_selection");
        var rows = Rows("invoices")
            .Where(i => Eq(type, "all") || Eq(S((JObject)i["invoice"]!["invoice_header"]!, "invoice_type"), type))
            .Where(i => string.IsNullOrEmpty(customer) || Eq(S(i, "customer_code_365"), customer))
            .Where(i => string.IsNullOrEmpty(number) || Eq(S((JObject)i["invoice"]!["invoice_header"]!, "invoice_no_365"), number))
            .OrderByDescending(i => S((JObject)i["invoice"]!["invoice_header"]!, "invoice_date_utc0"), StringComparer.Ordinal)
            .Select(i => (JToken)new JObject { ["invoice"] = i["invoice"]!.DeepClone() })
            .ToList();
        return Paged(f, rows, "total_count_list_invoices", "list_invoices");
    }

    JObject Models(JObject f)
    {
        var attrs = Set(S(f, "attributes_1_selection"));
        var rows = Rows("models")
            .Where(m => attrs == null || attrs.Contains(S(m, "attribute_1") ?? ""))
            .Where(m => !Eq(S(f, "active_type"), "active") || Flag(m, "active") != false)
            .Where(m => !Eq(S(f, "ecommerce_type"), "eCommerceOnly") || Flag(m, "ecommerce") != false)
            .Select(m => m.DeepClone()).ToList();
        var (page, size) = Page(f);
        var list = new JArray(rows.Skip((page - 1) * size).Take(size));
        var result = Env("1", "OK");
        result["total_count_list_models"] = list.Count;
        result["list_models"] = list;
        return result;
    }

    JObject Stock(JObject f)
    {
        var models = Set(S(f, "models_selection"));
        var stores = Set(S(f, "stores_selection"));
        var items = Set(S(f, "items_selection"));
        var rows = new List<JToken>();
        foreach (var r in Rows("stock"))
        {
            var store = Rows("stores").FirstOrDefault(s => Eq(S(s, "store_code_365"), S(r, "store_code_365")));
            if ((models != null && !models.Contains(S(r, "model_code_365") ?? "")) || (stores != null && !stores.Contains(S(r, "store_code_365") ?? ""))
                || (items != null && !items.Contains(S(r, "item_code_365") ?? ""))
                || (Eq(S(f, "active_type"), "active") && (store == null || Flag(store, "active") == false)))
                continue;
            var o = new JObject { ["store_code_365"] = r["store_code_365"]!.DeepClone(), ["store_name"] = store?["store_name"]?.DeepClone() ?? "",
                ["store_active"] = store == null ? false : Flag(store, "active") != false };
            foreach (var key in new[] { "item_code_365", "model_code_365", "item_name" }) o[key] = S(r, key) ?? "";
            foreach (var key in new[] { "stock", "stock_on_transfer", "stock_reserved", "stock_ordered", "mininum_stock", "required_stock" })
                o[key] = r[key]?.DeepClone() ?? 0;
            rows.Add(o);
        }
        return Paged(f, rows, "total_count_list_items", "list_stock_stores_item");
    }

    // ---- helpers ----

    // only_counted "Y" (or empty) answers the count; otherwise the 1-based page and the count.
    static JObject Paged(JObject f, List<JToken> rows, string countKey, string listKey)
    {
        var result = Env("1", "OK");
        result[countKey] = rows.Count;
        var only = S(f, "only_counted");
        if (string.IsNullOrEmpty(only) || Eq(only, "Y")) return result;
        var (page, size) = Page(f);
        result[listKey] = new JArray(rows.Skip((page - 1) * size).Take(size));
        return result;
    }

    static (int page, int size) Page(JObject f)
    {
        int.TryParse(S(f, "page_number"), out var page);
        int.TryParse(S(f, "page_size"), out var size);
        return (page <= 0 ? 1 : page, size is < 1 or > 100 ? 100 : size);
    }

    static HashSet<string>? Set(string? csv)
    {
        var parts = (csv ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        return parts.Length == 0 ? null : new HashSet<string>(parts, StringComparer.OrdinalIgnoreCase);
    }

    IEnumerable<JObject> Rows(string key) => ((JArray?)db[key] ?? new JArray()).Children<JObject>();
    JObject? FindCustomer(string code) => Rows("customers").FirstOrDefault(c => Eq(S(c, "customer_code_365"), code));
    JObject? FindUser(string key, string value) => Rows("b2b_users").FirstOrDefault(u => Eq(S(u, key), value));

    static JObject UserOut(JObject user)
    {
        var o = (JObject)user.DeepClone();
        o.Remove("user_password");
        return o;
    }

    static bool Eq(string? a, string? b) => string.Equals(a, b, NoCase);

    static string? S(JObject o, string key) =>
        o.GetValue(key, NoCase) is { Type: not JTokenType.Null and not JTokenType.Undefined } t
            ? t.Type == JTokenType.Float ? ((double)t).ToString(System.Globalization.CultureInfo.InvariantCulture) : (string?)t
            : null;

    static bool? Flag(JObject o, string key)
    {
        var t = o.GetValue(key, NoCase);
        if (t == null || t.Type == JTokenType.Null) return null;
        if (t.Type == JTokenType.Boolean) return (bool)t;
        if (t.Type == JTokenType.Integer) return (long)t != 0;
        return ((string?)t ?? "").Trim().ToUpperInvariant() switch
        {
            "Y" or "YES" or "TRUE" or "1" => true,
            "N" or "NO" or "FALSE" or "0" => false,
            _ => throw new ApiError("120", $"\"{key}\" must be Y/N or true/false, not \"{t}\"."),
        };
    }

    static string Need(Dictionary<string, string> q, string key) =>
        q.TryGetValue(key, out var v) && v.Length > 0 ? v : throw new ApiError("300", $"The query parameter \"{key}\" is missing.");

    static JObject Sec(string body, string key) =>
        ParseObject(body).GetValue(key, NoCase) as JObject ?? throw new ApiError("120", $"The request has no \"{key}\" object.");

    static JObject Ok(string key, JToken payload)
    {
        var result = Env("1", "OK");
        result[key] = payload;
        return result;
    }

    public static JObject Env(string code, string message, string? id = "") => new()
    {
        ["api_response"] = new JObject { ["response_code"] = code, ["response_msg"] = message, ["response_id"] = id ?? "" },
    };

    // Dates stay strings ("1990-05-17" must round-trip unchanged).
    public static JObject ParseObject(string text)
    {
        using var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None };
        return JObject.Load(reader);
    }

    // Query values arrive unescaped: '+' stays '+', and a '&' followed by something that is not a
    // known key is taken as part of the previous value.
    public static Dictionary<string, string> ParseQuery(string? query)
    {
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string? last = null;
        foreach (var part in (query ?? "").TrimStart('?').Split('&'))
        {
            var eq = part.IndexOf('=');
            var key = eq > 0 ? Uri.UnescapeDataString(part[..eq]) : null;
            if (key != null && QueryKeys.Contains(key, StringComparer.OrdinalIgnoreCase))
            {
                result[key] = Uri.UnescapeDataString(part[(eq + 1)..]);
                last = key;
            }
            else if (last != null) result[last] += "&" + Uri.UnescapeDataString(part);
        }
        return result;
    }
}
