/*
 * Wraps calls to a remote API for login, registration, customer and B2B user lookups, loyalty
 * points, invoices, offers and stock, and turns each outcome into a response object with a
 * payload, an error title and an error context. Every public method follows the same shape: it
 * declares result locals with defaults, runs its API calls inside a Task.Run lambda that writes to
 * those locals, and builds the response from whatever the lambda left behind. Each call's response
 * code is compared with Constants.ApiResponseSuccess. Some failure codes are mapped to localized
 * texts from AppStrings, and any other code becomes the title with the server message as the
 * context. Multi-step flows such as TryLogIn and RegisterCustomer stop at the first failing call.
 * Paged lookups first ask for a count and then request pages until that count is covered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Enums;
using MibeNor.Helpers;
using MibeNor.Json.Creators;
using MibeNor.Resources;

namespace MibeNor.Classes.Static
{
    static class UserTools
    {
        /// <summary>
        /// Created once when the type is initialized and shared by every method here except
        /// ClaimRegistrationLoyaltyPoints, which builds its own ApiHelper instance.
        /// </summary>
        private static readonly ApiHelper Helper = new ApiHelper();

        /// <summary>
        /// Makes three calls in a fixed order: credentials check, customer fetch by the id the
        /// check returned, and B2B user fetch by userName. The B2BCustomerClass is built only when
        /// all three succeed. On any failure Customer stays null, so callers should test Customer
        /// rather than the title, which stays Ooops even on success.
        /// </summary>
        public static async Task<UserResponse> TryLogIn(string userName, string pass)
        {
            // By default error title is missing bellow
            B2BCustomerClass customer = null;
            // Ooops stays the title for every failure mapped to a localized message below. Only
            // unmapped codes replace it with the raw response code.
            var title = AppStrings.Ooops;

            var context = string.Empty;

            // The lambda assigns the captured locals. A return inside it ends only the lambda, so
            // the method still reaches the final object initializer with whatever values were set
            // before the early exit.
            await Task.Run(async () =>
            {
                var json = new JsonCheckB2BUser(userName, pass);
                // When the check succeeds, ResponseId carries the identifier that the next step
                // passes to GetCustomer. Without a successful check there is no id to look up.
                var call = await Helper.PostCheckB2BUser(JsonConvert.SerializeObject(json));

                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Codes 120 and 20 insert the server message into the WrongAPIFormat template.
                    // Codes 305 and 309 both show WrongCredentials, 306 shows AccountDeactivated,
                    // and every other non-success code falls through to the raw-code branch.
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse305 || call.ApiResponse.ResponseCode == Constants.ApiResponse309)
                    {
                        context = AppStrings.WrongCredentials;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse306)
                    {
                        context = AppStrings.AccountDeactivated;
                    }
                    else
                    {
                        // Fallback for unmapped codes: the code string is shown as the title and
                        // the server's own message as the context, so the user still sees
                        // something specific.
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    // Leaves the lambda before the customer and B2B calls, so a rejected login
                    // makes exactly one request.
                    return;
                }

                // Get User
                var customerClass = await Helper.GetCustomer(call.ApiResponse.ResponseId);
                // This step has its own code mapping. Codes 120, 300, 301 and 303 all become a
                // WrongAPIFormat message, and anything else is shown raw.
                if (customerClass.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (customerClass.ApiResponse.ResponseCode == Constants.ApiResponse120 || customerClass.ApiResponse.ResponseCode == Constants.ApiResponse300 ||
                        customerClass.ApiResponse.ResponseCode == Constants.ApiResponse301 || customerClass.ApiResponse.ResponseCode == Constants.ApiResponse303)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, customerClass.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = customerClass.ApiResponse.ResponseCode;
                        context = customerClass.ApiResponse.ResponseMsg;
                    }
                    return;
                }

                // Get B2B User
                var b2bCall = await Helper.GetB2BUser(userName);
                // The B2B user is fetched by the login name, not by the customer id from the first
                // call. Codes 120, 300 and 310 map to WrongAPIFormat.
                if (b2bCall.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (b2bCall.ApiResponse.ResponseCode == Constants.ApiResponse120 || b2bCall.ApiResponse.ResponseCode == Constants.ApiResponse300 ||
                        b2bCall.ApiResponse.ResponseCode == Constants.ApiResponse310)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, b2bCall.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = b2bCall.ApiResponse.ResponseCode;
                        context = b2bCall.ApiResponse.ResponseMsg;
                    }
                    return;
                }

                // Reached only after all three calls return success. It pairs the B2B user from
                // the third call with the customer record from the second.
                customer = new B2BCustomerClass
                {
                    B2BUser = b2bCall.B2BUser,
                    Customer = customerClass.Customer
                };
            });

            // On success Customer is set, the title is still Ooops and the context is empty. On
            // failure Customer is null and the title and context describe the first call that
            // failed.
            return new UserResponse
            {
                Customer = customer,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// IsSuccess means the name may be used. That is the case when the lookup returns code 500,
        /// or when the name exists and belongs to the customer whose code is given in customerCode.
        /// </summary>
        public static async Task<SuccessResponse> CheckUserName(string userName, string customerCode = "")
        {
            // By default error title is missing bellow
            var isUsernameAvailable = false;
            var title = AppStrings.Ooops;

            var context = string.Empty;

            await Task.Run(async () =>
            {
                var b2bCall = await Helper.GetB2BUser(userName);
                // A success code here means an account with that name already exists. Every other
                // code is examined for the not-found case before being treated as an error.
                if (b2bCall.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (b2bCall.ApiResponse.ResponseCode == Constants.ApiResponse120 || b2bCall.ApiResponse.ResponseCode == Constants.ApiResponse300 ||
                        b2bCall.ApiResponse.ResponseCode == Constants.ApiResponse310)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, b2bCall.ApiResponse.ResponseMsg);
                    }
                    else if (b2bCall.ApiResponse.ResponseCode == Constants.ApiResponse500)
                    {
                        // Code 500 is read as the name being unused. IsSuccess becomes true, and
                        // the context still carries the UsernameNotExists text even though this is
                        // the good outcome.
                        context = AppStrings.UsernameNotExists;
                        isUsernameAvailable = true;
                    }
                    else
                    {
                        title = b2bCall.ApiResponse.ResponseCode;
                        context = b2bCall.ApiResponse.ResponseMsg;
                    }
                    return;
                }

                // Applies only when the name exists. With customerCode "C1" and a stored
                // CustomerCode365 of "C1", the name counts as available because it is the caller's
                // own. With "C2", or with customerCode empty or whitespace, IsSuccess stays false
                // while the title stays Ooops and the context empty.
                if (!string.IsNullOrWhiteSpace(customerCode))
                {
                    if (b2bCall.B2BUser.CustomerCode365 == customerCode)
                    {
                        isUsernameAvailable = true;
                    }
                }
            });

            return new SuccessResponse
            {
                IsSuccess = isUsernameAvailable,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// A single GetCustomerByPhone call, passing Constants.ApiPerson as the third argument,
        /// returns both the customer and the B2B user. Customer in the response is null unless the
        /// code is success.
        /// </summary>
        public static async Task<UserResponse> CheckPhoneNumber(string phoneNumber, string phoneRegion)
        {
            // By default error title is missing bellow
            B2BCustomerClass customer = null;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get Customer
                var call = await Helper.GetCustomerByPhone(phoneNumber, phoneRegion, Constants.ApiPerson);
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Codes 300, 120, 301 and 302 become WrongAPIFormat. Region (303), phone
                    // format (304) and 200 each get their own message below.
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse300 || call.ApiResponse.ResponseCode == Constants.ApiResponse120 ||
                        call.ApiResponse.ResponseCode == Constants.ApiResponse301 || call.ApiResponse.ResponseCode == Constants.ApiResponse302)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse303)
                    {
                        context = AppStrings.IncorrectRegion;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse304)
                    {
                        context = AppStrings.IncorrectTelephoneFormat;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse200)
                    {
                        context = AppStrings.IllegalPhoneInSystem;
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }

                // Both parts come from the same response. Unlike TryLogIn, no further call is made
                // here.
                customer = new B2BCustomerClass
                {
                    Customer = call.Customer,
                    B2BUser = call.B2BUser
                };
            });

            return new UserResponse
            {
                Customer = customer,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// ApiStores is the list from a single call, or null on any failure. Codes 120, 300, 301
        /// and 303 map to WrongAPIFormat.
        /// </summary>
        public static async Task<StoreResponse> GetAllStores()
        {
            // By default error title is missing bellow
            List<Store> stores = null;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get All Stores
                var call = await Helper.GetAllStores();
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse300 ||
                        call.ApiResponse.ResponseCode == Constants.ApiResponse301 || call.ApiResponse.ResponseCode == Constants.ApiResponse303)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                // Only set on success, so a null ApiStores tells the caller that the call failed.
                stores = call.ListStores;
            });

            return new StoreResponse
            {
                ApiStores = stores,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Settings are null on failure. Only codes 120 and 300 are mapped to WrongAPIFormat, and
        /// all others are shown raw.
        /// </summary>
        public static async Task<SettingsResponse> GetSettings()
        {
            // By default error title is missing bellow
            ApiSettings settings = null;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get Settings
                var call = await Helper.GetSettings();
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse300)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                settings = call.Settings;
            });

            return new SettingsResponse
            {
                Settings = settings,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Runs in two stages. First it creates the customer record, then it creates the B2B login
        /// for the id the server returns via CreateB2BUser. If the second stage fails, the customer
        /// record from the first stage has already been created and its id is still returned in
        /// TableRowId.
        /// </summary>
        public static async Task<SuccessResponse> RegisterCustomer(string userName, string password, string fName, string lName, string storeCode, DateTime bDate, string gender, string phone, string email, bool optInEmail, bool optInSms, bool requiresPhoneValidation, bool interestedForMenShoes, bool interestedForWomenShoes, bool interestedForKidsShoes, string town = null, string countryCode = null)
        {
            // By default error title is missing bellow
            var isSuccessfullyRegistered = false;
            var customerId = "";
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Register Customer
                var json = new JsonCreateCustomer("App" + DateTime.Now.ToString("ddMMyyHHmmssfff"), fName, lName, storeCode, bDate, gender, phone, email, optInEmail, optInSms, town, countryCode);
                // The first argument built above is "App" followed by a 15-digit timestamp from
                // the local clock. The digits are day, month, two-digit year, hour, minute, second
                // and millisecond, so the value changes every millisecond.
                var call = await Helper.PostCustomer(JsonConvert.SerializeObject(json));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Codes 120 and 20 map to WrongAPIFormat. Codes 303, 307 and 308 map to
                    // UsernameExists, InvalidName and InvalidSname. Anything else is shown raw.
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse303)
                    {
                        context = AppStrings.UsernameExists;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse307)
                    {
                        context = AppStrings.InvalidName;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse308)
                    {
                        context = AppStrings.InvalidSname;
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                // Kept in the outer local before the second stage so it reaches TableRowId
                // whatever CreateB2BUser returns.
                customerId = call.ApiResponse.ResponseId;

                // Create User
                var creatingUserResponse = await CreateB2BUser(customerId, userName, password, requiresPhoneValidation, interestedForMenShoes, interestedForWomenShoes, interestedForKidsShoes);

                // All three values are taken from CreateB2BUser, so on success the title becomes
                // Success and on failure the B2B creation's error replaces the default.
                isSuccessfullyRegistered = creatingUserResponse.IsSuccess;
                title = creatingUserResponse.ErrorTitle;
                context = creatingUserResponse.ErrorContext;
            });

            // TableRowId is empty when the first stage failed and holds the new customer id
            // otherwise.
            return new SuccessResponse
            {
                IsSuccess = isSuccessfullyRegistered,
                TableRowId = customerId,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Sends the whole Customer through JsonModifyCustomer in one PUT. It uses the same code
        /// mapping as customer creation, including 303 as UsernameExists.
        /// </summary>
        public static async Task<SuccessResponse> UpdateCustomer(Customer newCustomer)
        {
            // By default error title is missing bellow
            var isSuccessfullyRegistered = false;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Update Customer
                var json = new JsonModifyCustomer(newCustomer);
                var call = await Helper.PutCustomer(JsonConvert.SerializeObject(json));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse303)
                    {
                        context = AppStrings.UsernameExists;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse307)
                    {
                        context = AppStrings.InvalidName;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse308)
                    {
                        context = AppStrings.InvalidSname;
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                // Only this path sets the Success title, and the context stays empty.
                isSuccessfullyRegistered = true;
                title = AppStrings.Success;
            });

            return new SuccessResponse
            {
                IsSuccess = isSuccessfullyRegistered,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// First asks for the invoice count, then reads every page, then keeps the 10 newest by
        /// invoice date. TotalNumberOfInvoices reports the server's count, not the number returned,
        /// so a customer with 45 invoices gets 10 items and a total of 45.
        /// </summary>
        public static async Task<InvoicesResponse> GetCustomerLast10Invoices(string customerCode365)
        {
            // By default error title is missing bellow
            var invoicesRequired = 10;
            // Null only when the count call fails. A count of zero yields an empty list instead,
            // so callers can tell the two cases apart.
            List<ListInvoice> invoices = null;
            int totalInvoices = 0;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get Total Count
                var listInvoicesJson = new JsonListInvoices(customerCode365);
                // The same JsonListInvoices body is reused: it is sent unchanged for the count
                // call, and later, after SetOnlyCounted(false), for the page calls.
                var totalInvoicesCount = await Helper.PostGetListInvoicesCount(JsonConvert.SerializeObject(listInvoicesJson));
                if (totalInvoicesCount.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (totalInvoicesCount.ApiResponse.ResponseCode == Constants.ApiResponse120 || totalInvoicesCount.ApiResponse.ResponseCode == Constants.ApiResponse20 ||
                        totalInvoicesCount.ApiResponse.ResponseCode == Constants.ApiResponse304 || totalInvoicesCount.ApiResponse.ResponseCode == Constants.ApiResponse305)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, totalInvoicesCount.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = totalInvoicesCount.ApiResponse.ResponseCode;
                        context = totalInvoicesCount.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                
                totalInvoices = totalInvoicesCount.TotalCountListInvoices;
                invoices = new List<ListInvoice>();
                // With no invoices, no page request is made and the empty list and a total of 0
                // are returned.
                if (totalInvoices == 0)
                {
                    return;
                }
                // Here begin getting invoices
                // All pages are read, then only the most recent ones are kept
                listInvoicesJson.SetOnlyCounted(false);
                // count tracks how many rows the requested pages can hold. If GetPageSize returned
                // 20 and the total was 45, pages would be requested while count went 0, 20 and 40,
                // stopping at 60, which makes three calls.
                var count = 0;
                while (count < totalInvoices)
                {
                    var concreteInvoices = await Helper.PostGetListInvoices(JsonConvert.SerializeObject(listInvoicesJson));
                    if (concreteInvoices.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                    {
                        if (concreteInvoices.ApiResponse.ResponseCode == Constants.ApiResponse120 || concreteInvoices.ApiResponse.ResponseCode == Constants.ApiResponse20 ||
                            concreteInvoices.ApiResponse.ResponseCode == Constants.ApiResponse304 || concreteInvoices.ApiResponse.ResponseCode == Constants.ApiResponse305)
                        {
                            context = string.Format(AppStrings.WrongAPIFormat, concreteInvoices.ApiResponse.ResponseMsg);
                        }
                        else
                        {
                            title = concreteInvoices.ApiResponse.ResponseCode;
                            context = concreteInvoices.ApiResponse.ResponseMsg;
                        }
                        // A failed page discards nothing already collected, but because the lambda
                        // exits here, the partial list is returned unsorted and untrimmed.
                        return;
                    }
                    // Pages are appended in the order the server returns them. Ordering by date
                    // happens only once, after the loop.
                    invoices.AddRange(concreteInvoices.ListInvoices);
                    // The page number must be advanced before the next serialization, because the
                    // body is serialized afresh on each pass.
                    listInvoicesJson.IncreasePageNumber();
                    count += listInvoicesJson.GetPageSize();
                }
                // Runs only when every page succeeded.
                invoices = GetMostRecentInvoices(invoices, invoicesRequired);
            });

            return new InvoicesResponse
            {
                ApiInvoices = invoices,
                TotalNumberOfInvoices = totalInvoices,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// A single customer lookup by code. ApiCustomer is null on failure, and codes 120, 300,
        /// 301 and 303 map to WrongAPIFormat.
        /// </summary>
        public static async Task<CustomerResponse> GetCustomerByCode(string customerCode)
        {
            // By default error title is missing bellow
            Customer customer = null;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get Customer
                var call = await Helper.GetCustomer(customerCode);
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse300 ||
                        call.ApiResponse.ResponseCode == Constants.ApiResponse301 || call.ApiResponse.ResponseCode == Constants.ApiResponse303)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }

                customer = call.Customer;
            });

            return new CustomerResponse
            {
                ApiCustomer = customer,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Looks up the B2B user by code through GetB2BUserByUserCode. ApiUser is null on failure,
        /// and codes 120, 300 and 310 map to WrongAPIFormat.
        /// </summary>
        public static async Task<B2BResponse> GetB2BUserByCustomerCode(string customerCode)
        {
            // By default error title is missing bellow
            B2B user = null;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get B2B User
                var call = await Helper.GetB2BUserByUserCode(customerCode);
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse300 ||
                        call.ApiResponse.ResponseCode == Constants.ApiResponse310)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }

                user = call.B2BUser;
            });

            return new B2BResponse
            {
                ApiUser = user,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Sends one list request filtered by the mobile phone. No count call or paging is done, so
        /// only what this single response contains is returned.
        /// </summary>
        public static async Task<CustomersResponse> GetCustomerByPhone(string mobilePhone)
        {
            // By default error title is missing bellow
            List<Customer> customers = null;
            var totalCustomers = 0;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get Customer
                var jsonListCustomers = new JsonListCustomers(mobilePhone);
                // Switched before the first send, because this method skips the separate count
                // request used by the invoice and stock lookups.
                jsonListCustomers.SetOnlyCounted(false);
                var call = await Helper.PostListCustomers(JsonConvert.SerializeObject(jsonListCustomers));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20 || 
                        call.ApiResponse.ResponseCode == Constants.ApiResponse301 || call.ApiResponse.ResponseCode == Constants.ApiResponse305)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                customers = call.ListCustomers;
                // The total is the size of the returned list, not a server-side count.
                totalCustomers = call.ListCustomers.Count;
            });

            return new CustomersResponse
            {
                ApiCustomers = customers,
                TotalNumberOfCustomers = totalCustomers,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Moves points between two customers in one POST. Codes 120, 20, 303, 304, 305 and 351 all
        /// map to WrongAPIFormat. IsSuccess with the Success title is set only on a success code.
        /// </summary>
        public static async Task<SuccessResponse> TransferMemberPoints(string fromCustomerCode, string toCustomerCode, int pointsToTransfer, string comments)
        {
            // By default error title is missing bellow
            bool isSuccess = false;
            string title = AppStrings.Ooops;
            string context = string.Empty;

            await Task.Run(async () =>
            {
                // Transfer
                var jsonTransfer = new JsonTransferMemberPoints(fromCustomerCode, toCustomerCode, pointsToTransfer, comments);
                NewApiResponse newApiResponse = await Helper.PostTransferPointsBetweenMembers(JsonConvert.SerializeObject(jsonTransfer));
                if (newApiResponse.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (newApiResponse.ApiResponse.ResponseCode == Constants.ApiResponse120 || newApiResponse.ApiResponse.ResponseCode == Constants.ApiResponse20 ||
                        newApiResponse.ApiResponse.ResponseCode == Constants.ApiResponse303 || newApiResponse.ApiResponse.ResponseCode == Constants.ApiResponse304 ||
                        newApiResponse.ApiResponse.ResponseCode == Constants.ApiResponse305 || newApiResponse.ApiResponse.ResponseCode == Constants.ApiResponse351)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, newApiResponse.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = newApiResponse.ApiResponse.ResponseCode;
                        context = newApiResponse.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                isSuccess = true;
                title = AppStrings.Success;
            });

            return new SuccessResponse
            {
                IsSuccess = isSuccess,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Reads the transfer count, then pages with the largest allowed page size, then sorts by
        /// Code in descending order. The list is never null: failures return whatever was collected
        /// so far, and zero transfers return an empty list with the Success title.
        /// </summary>
        public static async Task<LoyaltyTransactionsResponse> GetListLoyaltyTransfers(string customerCode)
        {
            // By default error title is missing bellow
            string title = AppStrings.Ooops;
            string context = string.Empty;
            var allTransactions = new List<LoyaltyTransaction>();

            await Task.Run(async () =>
            {
                // Get Count
                CountResponseClass countRes = await Helper.GetListLoyaltyTransfersCount(customerCode);
                if (countRes.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Unlike most methods here, no code becomes the title. The code and message
                    // are joined with " - " inside the WrongAPIFormat text, and the title stays
                    // Ooops.
                    context = string.Format(AppStrings.WrongAPIFormat, countRes.ApiResponse.ResponseCode + " - " + countRes.ApiResponse.ResponseMsg);
                    return;
                }
                // A count of zero or less is a success with no page requests.
                if (countRes.Count < 1)
                {
                    title = AppStrings.Success;
                    return;
                }

                // Get Transactions
                var page = 0;
                // The loop runs at least once and stops when page times pageSize reaches the
                // count. With a page size of 100 and 250 transfers, pages 1, 2 and 3 are read,
                // because 300 is the first product not below 250.
                const int pageSize = Constants.ApiMaximumPageSize;
                do
                {
                    page++;
                    LoyaltyTransactionsClass callRes = await Helper.GetListLoyaltyTransfers(customerCode, page, pageSize);
                    if (callRes.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, callRes.ApiResponse.ResponseCode + " - " + callRes.ApiResponse.ResponseMsg);
                        return;
                    }

                    allTransactions.AddRange(callRes.LoyaltyTransactions);
                } while ((page * pageSize) < countRes.Count);

                title = AppStrings.Success;
                // The Success title is set before sorting, and both happen only after every page
                // succeeded.
                allTransactions = allTransactions.OrderByDescending(c => c.Code).ToList();
            });

            return new LoyaltyTransactionsResponse
            {
                ErrorTitle = title,
                ErrorContext = context,
                ApiLoyaltyTransactions = allTransactions
            };
        }

        /// <summary>
        /// Sorts newest first by parsing InvoiceDateUtc0 with Convert.ToDateTime, then keeps at
        /// most invoicesRequired items. A shorter list is returned whole. Convert.ToDateTime throws
        /// a FormatException for text it cannot parse as a date.
        /// </summary>
        private static List<ListInvoice> GetMostRecentInvoices(List<ListInvoice> list, int invoicesRequired)
        {
            list = list.OrderByDescending(c => Convert.ToDateTime(c.Invoice.InvoiceHeader.InvoiceDateUtc0)).ToList();
            return list.Take(invoicesRequired).ToList();
        }

        /// <summary>
        /// Creates the B2B login for an existing customer id. It is called by RegisterCustomer
        /// after the customer record exists, and both IsSuccess and the title it returns are passed
        /// through by that method.
        /// </summary>
        internal static async Task<SuccessResponse> CreateB2BUser(string customerId, string userName, string password, bool requiresPhoneValidation, bool interestedForMenShoes, bool interestedForWomenShoes, bool interestedForKidsShoes)
        {
            // By default error title is missing bellow
            var isSuccessfullyRegistered = false;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                var json = new JsonCreateB2BUser(customerId, userName, password, requiresPhoneValidation, interestedForMenShoes, interestedForWomenShoes, interestedForKidsShoes);
                var call = await Helper.PostB2BCustomer(JsonConvert.SerializeObject(json));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse303)
                    {
                        context = AppStrings.UsernameExists;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse307)
                    {
                        context = AppStrings.InvalidName;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse308)
                    {
                        context = AppStrings.InvalidSname;
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse305)
                    {
                        // Code 305 is mapped here to RegistrationCannotComplete, whereas the other
                        // creation and update calls in this type have no 305 case.
                        context = AppStrings.RegistrationCannotComplete;
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        // When the server sends no message, ResponseId is shown instead, so the
                        // context is not left empty.
                        context = string.IsNullOrEmpty(call.ApiResponse.ResponseMsg) ? call.ApiResponse.ResponseId : call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                // Success
                isSuccessfullyRegistered = true;
                title = AppStrings.Success;
            });

            return new SuccessResponse
            {
                IsSuccess = isSuccessfullyRegistered,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Builds the same request type as creation from an existing B2B object, then rewrites
        /// every boolean in the JSON as a string before the PUT.
        /// </summary>
        internal static async Task<SuccessResponse> UpdateB2BUser(B2B newUser)
        {
            // By default error title is missing bellow
            var isSuccessfullyRegistered = false;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                var json = new JsonCreateB2BUser(newUser);
                // The body goes through a JObject instead of JsonConvert.SerializeObject so that
                // values can be changed after serialization. A flag serialized as true is sent as
                // "Y", and false is sent as "N".
                var serialized = JObject.FromObject(json);
                // Only the boolean values become the quoted letter; text inside strings stays.
                foreach (var flag in serialized.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.Boolean).ToList())
                    flag.Value = (bool)flag.Value ? "Y" : "N";
                // Formatting.None yields compact single-line JSON for the PUT body.
                var serializedJson = serialized.ToString(Formatting.None);
                var call = await Helper.PutB2BCustomer(serializedJson);
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Only codes 120 and 20 are mapped. Any other failure shows the raw code, with
                    // ResponseId as the context when the message is empty.
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = string.IsNullOrEmpty(call.ApiResponse.ResponseMsg) ? call.ApiResponse.ResponseId : call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                // Success
                isSuccessfullyRegistered = true;
                title = AppStrings.Success;
            });

            return new SuccessResponse
            {
                IsSuccess = isSuccessfullyRegistered,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Sends customer code, user name and new password in one PUT. On success only IsSuccess
        /// changes. The title is left at Ooops, so callers must go by IsSuccess.
        /// </summary>
        public static async Task<SuccessResponse> UpdateB2BPassword(string customerCode, string userName, string password)
        {
            // By default error title is missing bellow
            bool isSuccessful = false;
            string title = AppStrings.Ooops;
            string context = string.Empty;

            await Task.Run(async () =>
            {
                var json = new JsonChangeB2BUserPassword(customerCode, userName, password);
                NewApiResponse call = await Helper.PutChangeB2BUserPassword(JsonConvert.SerializeObject(json));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Six codes map to WrongAPIFormat: 20, 120, 302, 305, 308 and 309.
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse20 || call.ApiResponse.ResponseCode == Constants.ApiResponse120 ||
                        call.ApiResponse.ResponseCode == Constants.ApiResponse302 || call.ApiResponse.ResponseCode == Constants.ApiResponse305 ||
                        call.ApiResponse.ResponseCode == Constants.ApiResponse308 || call.ApiResponse.ResponseCode == Constants.ApiResponse309)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = string.IsNullOrEmpty(call.ApiResponse.ResponseMsg) ? call.ApiResponse.ResponseId : call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                isSuccessful = true;
            });

            return new SuccessResponse
            {
                IsSuccess = isSuccessful,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Asks the server to text the given code to the phone. The code is created by the caller,
        /// and "MIBENORLOYALTY" is passed as the sender/application key.
        /// </summary>
        public static async Task<SuccessResponse> SendRegistrationCodeOverSms(string phoneNumber, string region, string registrationCode)
        {
            // By default error title is missing bellow
            bool isSuccessfullySend = false;
            // IsSuccess is true only when the server accepts the request. Delivery of the SMS
            // itself is not checked here.
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Constants.AppCodeIn365 is the same value that ClaimRegistrationLoyaltyPoints
                // sends with its request.
                var json = new JsonSmsCodeValidation(Constants.AppCodeIn365, phoneNumber, region, registrationCode);
                var call = await Helper.PostSmsValidation(JsonConvert.SerializeObject(json));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else if (call.ApiResponse.ResponseCode == Constants.ApiResponse301)
                    {
                        // Code 301 gets a generic SomethingWentWrong text, without the server
                        // message.
                        context = AppStrings.SomethingWentWrong;
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                // Success
                isSuccessfullySend = true;
                title = AppStrings.Success;
            });

            return new SuccessResponse
            {
                IsSuccess = isSuccessfullySend,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Requests the registration gift points for a customer. Every failure collapses to
        /// UnexpectedError with the Ooops title, and the server's code and message are not shown.
        /// </summary>
        public static async Task<SuccessResponse> ClaimRegistrationLoyaltyPoints(string customerCode)
        {
            // By default error title is missing bellow
            var isSuccessful = false;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // A local ApiHelper is used here, not the shared Helper field.
                var helper = new ApiHelper();
                var json = new JsonClaimRegistrationGiftPoints(customerCode, Constants.AppCodeIn365);
                var call = await helper.PostAcquireGiftPointsOnRegister(JsonConvert.SerializeObject(json));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    context = AppStrings.UnexpectedError;
                    return;
                }
                isSuccessful = true;
                title = AppStrings.Success;
            });

            return new SuccessResponse
            {
                IsSuccess = isSuccessful,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Returns the member types array from one call, or null on failure. Only codes 120 and 20
        /// map to WrongAPIFormat.
        /// </summary>
        public static async Task<LoyaltyMemberTypesResponse> GetAllLoyaltyMemberTypes()
        {
            // By default error title is missing bellow
            LoyaltyMember[] loyaltyMembers = null;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get All Loyalty Member Types
                var call = await Helper.GetListLoyaltyMemberType();
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                loyaltyMembers = call.LoyaltyMemberTypes;
            });

            return new LoyaltyMemberTypesResponse
            {
                ApiLoyaltyMembers = loyaltyMembers,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Unlike the other methods, failure is reported through an explicit HasError flag, and the
        /// title starts empty instead of Ooops. On success both the title and the context are empty
        /// strings.
        /// </summary>
        public static async Task<ModelsResponse> GetAllOffers(OfferType type)
        {
            Model[] models = null;
            int totalModels = 0;
            var hasError = false;
            var title = string.Empty;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get Offers
                var json = new JsonListModels(type);
                // Set before the only request, so the model list is fetched directly without a
                // separate count call.
                json.SetOnlyCounted(false);
                var call = await Helper.PostListModels(JsonConvert.SerializeObject(json));
                if (call.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Set before the code mapping, so every non-success code marks the response as
                    // failed, whichever message is chosen.
                    hasError = true;
                    if (call.ApiResponse.ResponseCode == Constants.ApiResponse120 || call.ApiResponse.ResponseCode == Constants.ApiResponse20 ||
                        call.ApiResponse.ResponseCode == Constants.ApiResponse301 || call.ApiResponse.ResponseCode == Constants.ApiResponse305)
                    {
                        title = AppStrings.Ooops;
                        context = string.Format(AppStrings.WrongAPIFormat, call.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = call.ApiResponse.ResponseCode;
                        context = call.ApiResponse.ResponseMsg;
                    }
                    return;
                }
                models = call.Models;
                // The total comes from the server's TotalListCount field, not from the length of
                // the returned array.
                totalModels = call.TotalListCount;
            });

            return new ModelsResponse
            {
                ApiModels = models,
                TotalNumberOfModels = totalModels,
                HasError = hasError,
                ErrorTitle = title,
                ErrorContext = context
            };
        }

        /// <summary>
        /// Collects stock rows for the given model codes across the stores held in
        /// LogInManager.AllStores. It first asks for the count, then requests pages until that
        /// count is covered.
        /// </summary>
        internal static async Task<StockResponse> GetAllStockStoreItems(string[] modelCodes)
        {
            // By default error title is missing bellow
            List<Stock> items = null;
            var title = AppStrings.Ooops;
            var context = string.Empty;

            await Task.Run(async () =>
            {
                // Get All Details
                var storeCodes = LogInManager.AllStores != null && LogInManager.AllStores.Count > 0
                    ? LogInManager.AllStores.Select(c => c.StoreCode365).ToArray()
                    : new string[0];
                // When AllStores is null or empty, an empty store-code array is sent, so the
                // request carries no store filter values.
                var json = new JsonListStock(modelCodes, storeCodes);
                var countResult = await Helper.PostListItemStockCount(JsonConvert.SerializeObject(json));
                // Codes that parse as integers from 300 to 327 use the WrongAPIFormat text. For
                // example, "310" gets the template while "500" or a non-numeric code becomes the
                // title. The same rule is applied to every page call below.
                if (countResult.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                {
                    // Compare it so that if it is 300 codes, then show it wrong api format, else show the number
                    if (int.TryParse(countResult.ApiResponse.ResponseCode, out int code) && code >= 300 && code <= 327)
                    {
                        context = string.Format(AppStrings.WrongAPIFormat, countResult.ApiResponse.ResponseMsg);
                    }
                    else
                    {
                        title = countResult.ApiResponse.ResponseCode;
                        context = countResult.ApiResponse.ResponseMsg;
                    }
                    return;
                }

                // Start Getting Data
                var totalItemStock = countResult.TotalCountListItemStock;
                // Set to an empty list once the count succeeds, so a zero count returns an empty
                // list and a failed count returns null.
                items = new List<Stock>();
                if (totalItemStock < 1)
                {
                    return;
                }

                // Do Calls
                json.SetOnlyCounted(false);
                var count = 0;
                // Same paging scheme as the invoice lookup. Each successful page adds
                // GetPageSize() to count, and the loop ends when count reaches the server's total.
                while (count < totalItemStock)
                {
                    var concreteItemStock = await Helper.PostListItemStock(JsonConvert.SerializeObject(json));
                    if (concreteItemStock.ApiResponse.ResponseCode != Constants.ApiResponseSuccess)
                    {
                        // Compare it so that if it is 300 codes, then show it wrong api format, else show the number
                        if (int.TryParse(concreteItemStock.ApiResponse.ResponseCode, out int code) && code >= 300 && code <= 327)
                        {
                            context = string.Format(AppStrings.WrongAPIFormat, concreteItemStock.ApiResponse.ResponseMsg);
                        }
                        else
                        {
                            title = concreteItemStock.ApiResponse.ResponseCode;
                            context = concreteItemStock.ApiResponse.ResponseMsg;
                        }
                        return;
                    }
                    // On a later page failure, rows from earlier pages stay in items and are
                    // returned along with the error.
                    items.AddRange(concreteItemStock.List);
                    json.IncreasePageNumber();
                    count += json.GetPageSize();
                }
            });

            // TotalNumberOfStockItems is the number of rows actually collected, and 0 when items
            // is null after a failed count. It is not the server's count.
            return new StockResponse
            {
                ApiStock = items,
                TotalNumberOfStockItems = items?.Count ?? 0,
                ErrorTitle = title,
                ErrorContext = context
            };
        }
    }
}
