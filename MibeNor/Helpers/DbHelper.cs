/*
 * Keeps a local SQLite store, through sqlite-net's async connection, for one push notification
 * token and a list of registered tag names. A single lazily created instance owns the connection,
 * and Init has to run before the other methods so that both tables exist. Token writes replace
 * whatever was stored, while tags can be added one by one or swapped wholesale with
 * UpdateRegisteredTag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MibeNor.Classes.Static;
using MibeNor.DbModels;
using SQLite;

namespace MibeNor.Helpers
{
    public class DBHelper
    {
        private static DBHelper instance = null;
        private static readonly object padlock = new object();

        private readonly SQLiteAsyncConnection _database;

        public static DBHelper Instance
        {
            get
            {
                // The lock makes concurrent first calls still create only one instance and one
                // connection.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new DBHelper();
                    }
                    return instance;
                }
            }
        }

        private DBHelper()
        {
            // The file sits in the per-user local application data folder under the name in
            // Constants.AppDatabase.
            var databasePath = System.IO.Path.Combine(
                 Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constants.AppDatabase);
            _database = new SQLiteAsyncConnection(databasePath);
        }

        public async Task Init()
        {
            await _database.CreateTableAsync<Tags>();
            await _database.CreateTableAsync<NotificationToken>();
        }

        #region notification-token

        internal Task<NotificationToken> GetToken()
        {
            // Yields null when no token has been stored yet.
            return _database.Table<NotificationToken>().FirstOrDefaultAsync();
        }

        public async Task<int> AddToken(string token)
        {
            // Remove all other tokens in database, so we have only one unique token.
            await _database.DeleteAllAsync<NotificationToken>();
            // The returned int is the number of rows inserted.
            return await _database.InsertAsync(new NotificationToken { Key = token });
        }

        #endregion notification-token

        #region registered-tags

        internal Task<Tags> GetRegisteredTag(string name)
        {
            return _database.Table<Tags>().FirstOrDefaultAsync(c => c.Name == name);
        }

        internal async Task<Tags[]> GetAllRegisteredTags()
        {
            return await _database.Table<Tags>().ToArrayAsync();
        }

        public async Task<string[]> GetAllRegisteredTagsAsStringArray()
        {
            return (await _database.Table<Tags>().ToArrayAsync()).Select(c => c.Name).ToArray();
        }

        public async Task<int> AddRegisteredTag(string tag)
        {
            // Nothing prevents duplicates, so adding the same tag twice stores two rows.
            return await _database.InsertAsync(new Tags
            {
                Name = tag,
            });
        }

        public async Task<int> UpdateRegisteredTag(string[] tags)
        {
            await DeleteAllRegisteredTags();
            // With tags null, tags?.Length is null and the comparison is false, so the loop is
            // skipped and the call just empties the table. The method returns 1 whatever happened.
            for (var i = 0; i < tags?.Length; i++)
            {
                await AddRegisteredTag(tags[i]);
            }
            return 1;
        }

        public async Task<int> DeleteAllRegisteredTags()
        {
            return await _database.DeleteAllAsync<Tags>();
        }
        #endregion registered-tags
    }
}
