/*
 * Sets up the test database once and supplies helpers the test classes share. The constructor
 * recreates the schema, FindFile locates repository files from the output folder, and NewProfile
 * inserts a fresh user and profile for each fact.
 */
using System;
using System.Configuration;
using System.IO;
using MySqlConnector;
using WELMEVEXDAL;
using Xunit;

namespace RALLETRO.Tests
{
    /// <summary>
    /// Creates a fresh database from db/schema.sql, named by the tests' connection string
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            var builder = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[DataAccess.ConnectionName].ConnectionString);
            string database = builder.Database;
            // The database name is cleared so the connection opens at server level, which works
            // even before the database exists.
            builder.Database = "";
            using (var con = new MySqlConnection(builder.ConnectionString))
            {
                con.Open();
                // Dropping first means every run starts from the schema alone. The drop, create,
                // USE and the whole schema script run as one multi-statement command.
                new MySqlCommand("DROP DATABASE IF EXISTS `" + database + "`; CREATE DATABASE `" + database + "`; USE `" + database + "`;\n" + File.ReadAllText(FindFile("db/schema.sql")), con).ExecuteNonQuery();
            }
        }

        public static string FindFile(string relativePath)
        {
            // Walks up from the output folder toward the root and returns the first match, so the
            // file is found wherever the build places the binaries.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, relativePath);
                if (File.Exists(path))
                    return path;
            }
            throw new FileNotFoundException(relativePath);
        }

        /// <summary>
        /// A new user with a business profile, as the sign-up pages make them
        /// </summary>
        public static (int UserID, int ProfileID) NewProfile(string name = "Test Agency")
        {
            int userID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Users (Username, Firstname, Lastname, User_email) VALUES (@Email, 'Pat', 'Lee', @Email); SELECT LAST_INSERT_ID();",
                new { Email = Guid.NewGuid().ToString("N") + "@example.test" }));
            int profileID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Profiles (User_ID, Profile_name) VALUES (@UserID, @Name); SELECT LAST_INSERT_ID();", new { UserID = userID, Name = name }));
            return (userID, profileID);
        }
    }

    /// <summary>
    /// xUnit shares one DatabaseFixture among all classes in the Database collection and doesn't
    /// run them in parallel with each other.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
