/*
 * Checks the Entity Framework model directly, without the site. Each test opens SchoolEntities
 * with the connection string captured at assembly start, reads or saves through it, and confirms
 * the result with raw SQL via Npgsql. DomainServiceSchoolTest also calls Scalar, so
 * ReadConfiguration must set SchoolConnection before any test in the assembly runs.
 */
using System;
using System.Configuration;
using System.Data.EntityClient;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Npgsql;
using SilverlightApplicationSchool.Web;

namespace TestProjectWeb
{
    /// <summary>
    /// Reads and saves through SchoolEntities with the web project's own Web.config, checking the School database directly.
    /// </summary>
    [TestClass]
    public class SchoolEntitiesDataTest
    {
        /// <summary>
        /// The "SchoolEntities" connection string, read before EF4 loads System.Web: under Mono that swaps the
        /// configuration system for ASP.NET's, which outside a site no longer sees this test's configuration file.
        /// </summary>
        public static string SchoolConnection;

        /// <summary>
        /// AssemblyInitialize runs once before any test in the assembly, including tests in other
        /// classes that call Scalar.
        /// </summary>
        [AssemblyInitialize]
        public static void ReadConfiguration(TestContext context)
        {
            SchoolConnection = ConfigurationManager.ConnectionStrings["SchoolEntities"].ConnectionString;
        }

        public static object Scalar(string sql, int id = 0)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(new EntityConnectionStringBuilder(SchoolConnection).ProviderConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("id", id);
                return command.ExecuteScalar();
            }
        }

        [TestMethod]
        public void ReadsTheDepartments()
        {
            using (SchoolEntities entities = new SchoolEntities(SchoolConnection))
            {
                Department[] departments = entities.Departments.ToArray();
                Assert.AreEqual(Convert.ToInt32(Scalar("SELECT count(*) FROM \"Department\"")), departments.Length);
                Department first = departments.Single(d => d.DepartmentID == 1);
                Assert.AreEqual(Scalar("SELECT \"Name\" FROM \"Department\" WHERE \"DepartmentID\" = @id", 1), first.Name);
                // The expected 2 comes from the data: department 1 is expected to own exactly two
                // courses.
                Assert.AreEqual(2, entities.Courses.Where(c => c.DepartmentID == first.DepartmentID).ToArray().Length);
            }
        }

        [TestMethod]
        public void InsertsUpdatesAndDeletes()
        {
            // One tracked person goes through insert, update and delete in one context; each
            // SaveChanges sends only the pending change, and the raw query checks it reached the
            // table.
            Person person = new Person { FirstName = "Ada", LastName = "Lovelace", HireDate = new DateTime(2020, 1, 2) };
            using (SchoolEntities entities = new SchoolEntities(SchoolConnection))
            {
                entities.People.AddObject(person);
                entities.SaveChanges();
                // SaveChanges copies the key generated by the database onto the entity, hence the
                // comparison with 0.
                Assert.AreNotEqual(0, person.PersonID);
                Assert.AreEqual("Lovelace", Scalar("SELECT \"LastName\" FROM \"Person\" WHERE \"PersonID\" = @id", person.PersonID));

                person.LastName = "King";
                entities.SaveChanges();
                Assert.AreEqual("King", Scalar("SELECT \"LastName\" FROM \"Person\" WHERE \"PersonID\" = @id", person.PersonID));

                entities.People.DeleteObject(person);
                entities.SaveChanges();
                // Once the row is deleted no row matches, so Scalar returns null.
                Assert.IsNull(Scalar("SELECT \"LastName\" FROM \"Person\" WHERE \"PersonID\" = @id", person.PersonID));
            }
        }
    }
}
