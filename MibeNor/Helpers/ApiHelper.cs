/*
 * Wraps every call the app makes to its JSON API. Most public methods either fill a GET path
 * template with the session token and their arguments, or take an already built JSON body. They
 * then hand off to GetFromApiNew for GET, or to SendAsync for POST and PUT. Both open a new
 * HttpClient per request and pass the reply to HandleResponse to build the requested
 * NewApiResponse subtype. Any exception raised while sending or parsing goes to HandleException,
 * which returns the same type with an error ApiResponse, and a result whose code differs from
 * Constants.ApiResponseSuccess is reported to AppCenterManager.SubmitIssue after HideToken masks
 * the token.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using MibeNor.Json.Classes;
using Plugin.Connectivity;
using MibeNor.Resources;

namespace MibeNor.Helpers
{
    /// <summary>
    /// The class holds no instance state. BaseUrl is shared, and each method asks LogInManager for
    /// the token at call time, so a token change after login applies to the next request.
    /// </summary>
    internal class ApiHelper
    {
        // Read once: the environment variable API_BASE_URL points the app at another server.
        private static readonly string BaseUrl = Environment.GetEnvironmentVariable("API_BASE_URL") ?? "https://api.garsalin365.com/";

        /// <summary>
        /// In these GET templates {0} is always the session token, and string.Format inserts the
        /// remaining arguments verbatim into the query string.
        /// </summary>
        private const string _apiGetStores = @"list_stores?token={0}&active_type={1}";
        private const string _apiListUserDefined = @"list_user_defined_fields?token={0}";

        private const string _apiGetCustomer = @"customer?token={0}&customer_code_365={1}";
        private const string _apiGetB2BUser = @"b2b_user?token={0}&user_code_365={1}&code_type={2}";
        private const string _apiGetCustomerByPhone = @"customer_by_phone?token={0}&customerNumber={1}&phoneRegion={2}&customerType={3}";

        private const string _apiGetSettings = @"settings?token={0}";

        /// <summary>
        /// Uses the same path as the paged template below; the count form simply leaves out page
        /// and pageSize.
        /// </summary>
        private const string _apiGetListLoyaltyTransfersCount = @"list_loyalty_transfers?token={0}&customerCode={1}";
        private const string _apiGetListLoyaltyTransfers = @"list_loyalty_transfers?token={0}&customerCode={1}&page={2}&pageSize={3}";
        private const string _apiGetListLoyaltyMemberType = @"list_loyalty_member_type?token={0}";

        /// <summary>
        /// {0} is used twice so a single size sets both sides, e.g. size 200 gives chs=200x200.
        /// </summary>
        private const string _apiGetQrCode = @"chart?cht=qr&chs={0}x{0}&chl={1}";

        //POST
        private const string _apiPostCheckB2BUser = @"check_b2b_user";
        private const string _apiPostListInvoices = @"list_loyalty_invoices";

        /// <summary>
        /// b2b_user serves three verbs: the GET template above queries it, PostB2BCustomer posts to
        /// it and PutB2BCustomer puts to it.
        /// </summary>
        private const string _apiPostB2BCustomer = @"b2b_user";

        private const string _apiPostSmsValidation = @"sms_validation";
        private const string _apiPostListCustomers = @"list_customers";
        private const string _apiPostListModels = @"list_models";
        private const string _apiPostListItemStock = @"list_stock_stores_item";

        private const string _apiPostAcquireGiftPointsOnRegister = @"acquire_gift_points_on_register";

        //PUT
        private const string _apiPutChangeB2BUserPassword = @"b2b_user_change_password";

        //POST OR PUT
        private const string _apiPostAndPutCustomer = @"customer";
        private const string _apiTransferPointsBetweenMembers = @"transfer_points_between_members";

        public async Task<StoreClass> GetAllStores()
        {
            var parameterizedUrl = string.Format(_apiGetStores, LogInManager.GetToken(), Constants.ApiActive);

            return await GetFromApiNew<StoreClass>(parameterizedUrl);
        }

        public async Task<UserDefinedFieldsClass> GetAllUserDefinedFields()
        {
            var parameterizedUrl = string.Format(_apiListUserDefined, LogInManager.GetToken());

            return await GetFromApiNew<UserDefinedFieldsClass>(parameterizedUrl);
        }

        public async Task<CustomerClass> GetCustomer(string memberCode)
        {
            var parameterizedUrl = string.Format(_apiGetCustomer, LogInManager.GetToken(), memberCode);

            return await GetFromApiNew<CustomerClass>(parameterizedUrl);
        }

        public async Task<B2BClass> GetB2BUser(string code)
        {
            // The third argument tells the server how to read code: here as a user name, whereas
            // GetB2BUserByUserCode sends the same code tagged customer_code_365.
            var parameterizedUrl = string.Format(_apiGetB2BUser, LogInManager.GetToken(), code, "user_name");

            return await GetFromApiNew<B2BClass>(parameterizedUrl);
        }

        public async Task<B2BClass> GetB2BUserByUserCode(string code)
        {
            var parameterizedUrl = string.Format(_apiGetB2BUser, LogInManager.GetToken(), code, "customer_code_365");

            return await GetFromApiNew<B2BClass>(parameterizedUrl);
        }

        public async Task<B2BCustomerClass> GetCustomerByPhone(string phoneNumber, string phoneRegion, string customerType)
        {
            var parameterizedUrl = string.Format(_apiGetCustomerByPhone,
                LogInManager.GetToken(),
                phoneNumber,
                phoneRegion,
                customerType);

            return await GetFromApiNew<B2BCustomerClass>(parameterizedUrl);
        }

        public async Task<SettingsClass> GetSettings()
        {
            var parameterizedUrl = string.Format(_apiGetSettings, LogInManager.GetToken());

            return await GetFromApiNew<SettingsClass>(parameterizedUrl);
        }

        public async Task<LoyaltyMemberClass> GetListLoyaltyMemberType()
        {
            var parameterizedUrl = string.Format(_apiGetListLoyaltyMemberType, LogInManager.GetToken());

            return await GetFromApiNew<LoyaltyMemberClass>(parameterizedUrl);
        }

        public async Task<CountResponseClass> GetListLoyaltyTransfersCount(string customerCode)
        {
            var parameterizedUrl = string.Format(_apiGetListLoyaltyTransfersCount,
                LogInManager.GetToken(),
                customerCode);

            return await GetFromApiNew<CountResponseClass>(parameterizedUrl);
        }

        public async Task<LoyaltyTransactionsClass> GetListLoyaltyTransfers(string customerCode, int page, int pageSize)
        {
            var parameterizedUrl = string.Format(_apiGetListLoyaltyTransfers,
                LogInManager.GetToken(),
                customerCode,
                page,
                pageSize);

            return await GetFromApiNew<LoyaltyTransactionsClass>(parameterizedUrl);
        }

        public string GetQrCodeApiUrl(int size, string code)
        {
            // Sizes above 547 are clamped, so GetQrCodeApiUrl(600, "X") gives Constants.QrApiUrl
            // followed by chart?cht=qr&chs=547x547&chl=X; smaller, zero and negative sizes pass
            // through unchanged.
            if (size > 547) { size = 547; }

            var sb = new StringBuilder();
            // The prefix is Constants.QrApiUrl, not BaseUrl, and the method only builds the
            // string; no request is sent.
            sb.Append(Constants.QrApiUrl);
            sb.AppendFormat(_apiGetQrCode, size, code);

            return sb.ToString();
        }

        /// <summary>
        /// Takes a full URL rather than an API path, adds no token, and returns text instead of a
        /// NewApiResponse.
        /// </summary>
        public async Task<string> GetHtmlContent(string url)
        {
            return await GetHtmResponse(url);
        }

        public async Task<NewApiResponse> PostCheckB2BUser(string jsonData)
        {
            return await PostToApiNew<NewApiResponse>(_apiPostCheckB2BUser, jsonData);
        }

        /// <summary>
        /// Shares list_loyalty_invoices with PostGetListInvoices; here the two differ only in the
        /// type the reply is parsed into.
        /// </summary>
        public async Task<CountResponseClass> PostGetListInvoicesCount(string jsonData)
        {
            return await PostToApiNew<CountResponseClass>(_apiPostListInvoices, jsonData);
        }

        public async Task<InvoiceClass> PostGetListInvoices(string jsonData)
        {
            return await PostToApiNew<InvoiceClass>(_apiPostListInvoices, jsonData);
        }

        public async Task<NewApiResponse> PostCustomer(string jsonData)
        {
            return await PostToApiNew<NewApiResponse>(_apiPostAndPutCustomer, jsonData);
        }

        public async Task<NewApiResponse> PostB2BCustomer(string jsonData)
        {
            return await PostToApiNew<NewApiResponse>(_apiPostB2BCustomer, jsonData);
        }

        public async Task<NewApiResponse> PostSmsValidation(string jsonData)
        {
            return await PostToApiNew<NewApiResponse>(_apiPostSmsValidation, jsonData);
        }

        public async Task<ListCustomerClass> PostListCustomers(string jsonData)
        {
            return await PostToApiNew<ListCustomerClass>(_apiPostListCustomers, jsonData);
        }

        public async Task<NewApiResponse> PostTransferPointsBetweenMembers(string jsonData)
        {
            return await PostToApiNew<NewApiResponse>(_apiTransferPointsBetweenMembers, jsonData);
        }

        public async Task<NewApiResponse> PostAcquireGiftPointsOnRegister(string jsonData)
        {
            return await PostToApiNew<NewApiResponse>(_apiPostAcquireGiftPointsOnRegister, jsonData);
        }

        public async Task<NewApiResponse> PutCustomer(string jsonData)
        {
            return await PutToApiNew<NewApiResponse>(_apiPostAndPutCustomer, jsonData);
        }

        public async Task<NewApiResponse> PutB2BCustomer(string jsonData)
        {
            return await PutToApiNew<NewApiResponse>(_apiPostB2BCustomer, jsonData);
        }

        public async Task<NewApiResponse> PutChangeB2BUserPassword(string jsonData)
        {
            return await PutToApiNew<NewApiResponse>(_apiPutChangeB2BUserPassword, jsonData);
        }

        public async Task<ListModelClass> PostListModels(string jsonData)
        {
            return await PostToApiNew<ListModelClass>(_apiPostListModels, jsonData);
        }

        public async Task<CountResponseClass> PostListItemStockCount(string jsonData)
        {
            // Follows the same pairing as the invoice calls: one path, read either as a count or
            // as a page of items.
            return await PostToApiNew<CountResponseClass>(_apiPostListItemStock, jsonData);
        }

        public async Task<ListStockStoreItemsClass> PostListItemStock(string jsonData)
        {
            return await PostToApiNew<ListStockStoreItemsClass>(_apiPostListItemStock, jsonData);
        }

        /// <summary>
        /// Every exception is caught and a non-success status is not inspected further, so an empty
        /// string stands for any failure as well as for an empty page. Nothing is sent to App
        /// Center from here.
        /// </summary>
        private async Task<string> GetHtmResponse(string url)
        {
            using var client = new HttpClient();

            try
            {
                using var response = await client.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception) { }

            return "";
        }

        /// <summary>
        /// Builds the absolute URL by appending the filled template to BaseUrl. longTask raises the
        /// client timeout from HttpClient's default of 100 seconds to 200; otherwise the default
        /// applies, and hitting it ends in HandleException's timeout branch.
        /// </summary>
        private async Task<T> GetFromApiNew<T>(string methodWithParameters, bool longTask = false) where T : NewApiResponse, new()
        {
            using var client = new HttpClient();
            if (longTask)
            {
                //For more, than 150 seconds need for server operation
                client.Timeout = TimeSpan.FromSeconds(200);
            }

            T result;
            try
            {
                // Plain concatenation means BaseUrl must end with a slash, as the default does; an
                // API_BASE_URL without one would run host and path together.
                using var response = await client.GetAsync(BaseUrl + methodWithParameters);
                result = await HandleResponse<T>(response);
            }
            catch (Exception e)
            {
                result = await HandleException<T>(e);
            }

            // This check also sees results produced by HandleException, so timeouts and offline
            // failures are reported as well. The logged URL goes through HideToken because the
            // token sits in its query string.
            if (result.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
            {
                AppCenterManager.SubmitIssue(HideToken(methodWithParameters), result.ApiResponse);
            }

            return result;
        }

        private async Task<T> PostToApiNew<T>(string method, string jsonData, bool longTask = false) where T : NewApiResponse, new()
        {
            return await SendAsync<T>(HttpMethod.Post, method, jsonData, longTask);
        }

        private async Task<T> PutToApiNew<T>(string method, string jsonData, bool longTask = false) where T : NewApiResponse, new()
        {
            return await SendAsync<T>(HttpMethod.Put, method, jsonData, longTask);
        }

        /// <summary>
        /// Used by both POST and PUT. BaseAddress is BaseUrl, so method resolves as a relative URI;
        /// the Accept header asks for JSON, and jsonData goes out as a UTF-8 application/json body.
        /// </summary>
        private async Task<T> SendAsync<T>(HttpMethod methodType, string method, string jsonData, bool longTask) where T : NewApiResponse, new()
        {
            using var client = new HttpClient
            {
                BaseAddress = new Uri(BaseUrl)
            };

            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (longTask)
            {
                //For more, than 150 seconds need for server operation
                client.Timeout = TimeSpan.FromSeconds(200);
            }

            var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
            using var request = new HttpRequestMessage(methodType, method)
            {
                Content = content
            };

            T result;
            try
            {
                using var response = await client.SendAsync(request);
                result = await HandleResponse<T>(response);
            }
            catch (Exception e)
            {
                result = await HandleException<T>(e);
            }

            if (result.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
            {
                // Here the path has no token, so only the JSON body is masked before logging.
                AppCenterManager.SubmitIssue(methodType, method, result.ApiResponse, HideToken(jsonData));
            }

            return result;
        }

        /// <summary>
        /// Replaces every occurrence of the current token with ***, e.g. with token abc123,
        /// settings?token=abc123 becomes settings?token=***. Null or empty text, or no token,
        /// returns the text untouched; the token check also matters because string.Replace throws
        /// on an empty search string.
        /// </summary>
        private static string HideToken(string text)
        {
            var token = LogInManager.GetToken();
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(token))
            {
                return text;
            }
            return text.Replace(token, "***");
        }

        /// <summary>
        /// On a success status the body becomes T. When T is exactly NewApiResponse, the body is
        /// first read as a bare ApiResponse; if its code, id or message came through, it is wrapped
        /// as T's ApiResponse, otherwise the body is parsed again as T. A non-success status yields
        /// a T whose code is "HTTP Error" and whose message is the raw body.
        /// </summary>
        private async Task<T> HandleResponse<T>(HttpResponseMessage response) where T : NewApiResponse, new()
        {
            if (response.IsSuccessStatusCode)
            {
                if (typeof(T) == typeof(NewApiResponse))
                {
                    var jsonObj = JsonConvert.DeserializeObject<ApiResponse>(await response.Content.ReadAsStringAsync());
                    // The null-conditional checks also cover an empty body, for which
                    // DeserializeObject returns null and control falls through to the second
                    // parse.
                    if (jsonObj?.ResponseCode != null || jsonObj?.ResponseId != null || jsonObj?.ResponseMsg != null)
                    {
                        return new T
                        {
                            ApiResponse = jsonObj
                        };
                    }
                }
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            return new T
            {
                ApiResponse = new ApiResponse
                {
                    ResponseCode = "HTTP Error",
                    ResponseMsg = await response.Content.ReadAsStringAsync(),
                    ResponseId = ""
                }
            };
        }

        /// <summary>
        /// Turns an exception into a T whose ApiResponse carries user-facing text from AppStrings,
        /// so callers show it like any server reply. Example: when a request outlasts the client
        /// timeout, HttpClient throws TaskCanceledException and the result holds the Oh and
        /// ServerTookTime texts.
        /// </summary>
        private async Task<T> HandleException<T>(Exception exception) where T : NewApiResponse, new()
        {
            ApiResponse data = null;

            // A timeout is matched on the exception itself or its inner exception, the others on the
            // inner exception only. These checks run in order, so a later match overwrites an
            // earlier one.
            if (exception is TaskCanceledException || exception.InnerException is TaskCanceledException)
            {
                data = new ApiResponse
                {
                    ResponseCode = AppStrings.Oh,
                    ResponseMsg = AppStrings.ServerTookTime,
                    ResponseId = ""
                };
            }
            // WebException and HttpRequestException as inner exceptions both give the same
            // no-internet pair as the offline check further down.
            if (exception.InnerException is System.Net.WebException)
            {
                data = new ApiResponse
                {
                    ResponseCode = AppStrings.NoInternet,
                    ResponseMsg = AppStrings.ConnectWithInternet,
                    ResponseId = ""
                };
            }
            if (exception.InnerException is HttpRequestException)
            {
                data = new ApiResponse
                {
                    ResponseCode = AppStrings.NoInternet,
                    ResponseMsg = AppStrings.ConnectWithInternet,
                    ResponseId = ""
                };
            }

            // Connectivity is consulted only when no earlier check matched, and it runs on a
            // thread-pool thread via Task.Run. Offline gives the no-internet pair; online, the
            // exception's type name, message and source become code, message and id.
            if (data == null)
            {
                await Task.Run(() =>
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        data = new ApiResponse
                        {
                            ResponseCode = AppStrings.NoInternet,
                            ResponseMsg = AppStrings.ConnectWithInternet,
                            ResponseId = ""
                        };
                    }
                    else
                    {
                        if (exception == null)
                        {
                            data = new ApiResponse
                            {
                                ResponseCode = "",
                                ResponseMsg = AppStrings.CheckInternet,
                                ResponseId = ""
                            };
                        }
                        else
                        {
                            data = new ApiResponse
                            {
                                ResponseCode = exception.GetType().Name,
                                ResponseMsg = exception.Message,
                                ResponseId = exception.Source
                            };
                        }
                    }
                });
            }
            // For a non-null exception, data is always set by now, since the fallback branch
            // assigns it in every case.
            return new T
            {
                ApiResponse = data
            };
        }
    }
}
