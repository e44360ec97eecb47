/*
 * Builds an Entity Framework connection string for the School model and checks that a
 * SchoolEntities context opens with it and can compose a Departments query. GetConnectionString
 * wraps a SQL Server provider string with the provider name and model metadata, and the test
 * passes its result to the context.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using SilverlightApplicationSchool.Web;
using System.Data.EntityClient;
using System.Linq;
using System.Data.OleDb;

namespace TestProjectWeb
{
    [TestClass]
    public class SchoolEntitiesTest
    {
        public TestContext TestContext { get; set; }

        [TestMethod]
        public void SchoolEntitiesConstructorTest()
        {
            try
            {
                using (SchoolEntities entityContext = 
                    new SchoolEntities(GetConnectionString()))
                {
                    // The query is deferred and never enumerated, so no rows are read, and a
                    // failure would come from constructing the context.
                    var query = from c in entityContext.Departments
                                 select c;
                }
            }
            catch (Exception)
            {
                throw;
            }
          
        }

        public string GetConnectionString()
        {
            //ConnectionString 中包含Metadata, Provider, Provider Connection String  
            string provider = "System.Data.SqlClient";
            string dataSource = "dbhost.example\\sqlexpress";
            string database = "School";
            var sqlBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            sqlBuilder.DataSource = dataSource;
            sqlBuilder.InitialCatalog = database;
            // With integrated security off, the user ID and password set next are sent as a SQL
            // Server login.
            sqlBuilder.IntegratedSecurity = false;
            sqlBuilder.UserID = "sa";
            sqlBuilder.Password = "<password>";
            string providerConnectionString = sqlBuilder.ToString();

            var entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = provider;
            entityBuilder.ProviderConnectionString = providerConnectionString;

            entityBuilder.Provider = provider;
            entityBuilder.Metadata = @"res://*/ModelSchool.csdl|res://*/ModelSchool.ssdl|res://*/ModelSchool.msl";
            return entityBuilder.ToString();
        }

       
    }
}
