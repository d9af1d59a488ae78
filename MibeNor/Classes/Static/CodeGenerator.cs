/*
 * Issues five-digit numeric validation codes bound to one phone string, keeping the code, the
 * phone and its UTC creation time in Settings. GetCode reuses the stored code while it is under 30
 * minutes old and was made for the same phone; otherwise it makes and stores a new one.
 * ShouldSendValidationCode decides whether a send is needed, and AddApiResponse records whether
 * the last send succeeded. The expected order is GetCode, then the send, then AddApiResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Helpers;

namespace MibeNor.Classes.Static
{
    static class CodeGenerator
    {
        /// <summary>
        /// Lifetime of a stored code in minutes; IsCodeRecentlyCreated treats a code as expired
        /// once this much time has passed.
        /// </summary>
        static readonly int MaximumValidTimeFromCode = 30; // minutes

        public static string GetCode(string phone)
        {
            if (IsCodeRecentlyCreated(phone))
            {
                return Settings.ValidationCode;
            }
            return GenerateNewValidationCode(phone);
        }

        public static bool ShouldSendValidationCode(string phoneCode, string phone)
        {
            // The parts are joined with no separator, e.g. "47" and "12345678" become
            // "4712345678", so GetCode must get the same joined string for the stored phone to
            // match.
            return ShouldSendValidationCode(phoneCode + phone);
        }

        public static bool ShouldSendValidationCode(string phone)
        {
            if (!IsCodeRecentlyCreated(phone))
            {
                return true;
            }

            // A still-valid code for this phone is sent again only when AddApiResponse last
            // recorded a failed send.
            return !Settings.ValidationCodeWasSentSuccessfully;
        }

        public static void AddApiResponse(SuccessResponse response)
        {
            Settings.ValidationCodeWasSentSuccessfully = response.IsSuccess;
        }

        public static bool IsCodeRecentlyCreated(string phone)
        {
            if (string.IsNullOrEmpty(Settings.ValidationCode))
            {
                return false;
            }
            if (Settings.ValidationPhone != phone)
            {
                return false;
            }
            // Example: a code created at 10:00 UTC is still recent at 10:29 (29 < 30) and expired
            // from 10:30 on.
            if ((DateTime.UtcNow - Settings.ValidationCodeCreatedTime).TotalMinutes>=MaximumValidTimeFromCode)
            {
                return false;
            }
            return true;

        }

        private static string GenerateNewValidationCode(string phone)
        {
            string newCode;
            do
            {
                newCode = GenerateCode();
            } while (Settings.ValidationCode==newCode);

            Settings.ValidationCode = newCode;
            Settings.ValidationCodeCreatedTime = DateTime.UtcNow;
            Settings.ValidationPhone = phone;

            return newCode;
        }

        private static string GenerateCode()
        {
            IEnumerable<string> chars = GetCharArray();

            string code = string.Empty;
            for (int i = 0; i < 5; i++)
            {
                // Each of the five characters is drawn on its own, so a code may repeat digits and
                // may start with 0.
                code += chars.ElementAt(NextSecureRandom(chars.Count() - 1));
            }
            return code;
        }

        private static IEnumerable<string> GetCharArray()
        {
            string[] charArray = new string[]
                {
                    "0", "1", "2", "3", "4", "5", "6", "7", "8", "9"
                };
            // OrderBy is deferred, so each enumeration of the result reshuffles the ten digits
            // with fresh random sort keys.
            return charArray.OrderBy(x => NextSecureRandom(int.MaxValue));
        }

        private static int NextSecureRandom(int maxValue)
        {
            // Returns 0 for zero or negative bounds instead of dividing by zero below.
            if (maxValue <= 0)
            {
                return 0;
            }
            byte[] bytes = new byte[4];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(bytes);
            }
            uint value = BitConverter.ToUInt32(bytes, 0);
            // The modulo maps the random 32-bit value into 0 to maxValue - 1, e.g. maxValue 9
            // gives 0 to 8.
            return (int) (value % (uint) maxValue);
        }
    }
}
