/*
 * Shared helpers and tests that drive the Silverlight client against a live site whose address
 * comes from the SCHOOL_SITE environment variable. Context builds a client DomainServiceSchool for
 * the service under that site. Wait blocks until an operation completes and fails the test on
 * timeout or error. Scalar runs SQL directly against PostgreSQL, so a test can compare what the
 * client sees with the database. RunApp starts the whole App while capturing console output, and
 * the UI tests inspect the ListBox and that output.
 */
using System;
using System.Configuration;
using System.Data.EntityClient;
using System.IO;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Threading;
using System.Windows.Controls;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Npgsql;
using Silverlight;
using SilverlightApplicationSchool.Web;

namespace SilverlightApplicationSchool.Test
{
    /// <summary>
    /// Runs the client against the site at SCHOOL_SITE (started by ./school.sh test) and checks the School database
    /// through the web project's own Web.config.
    /// </summary>
    [TestClass]
    public class ClientTest
    {
        /// <summary>
        /// Read when the class is first used; if SCHOOL_SITE is unset, new Uri(null) throws and
        /// every test touching ClientTest fails during type initialisation.
        /// </summary>
        internal static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SCHOOL_SITE"));

        internal static object Scalar(string sql, object value = null)
        {
            // The configured value is an Entity Framework connection string;
            // EntityConnectionStringBuilder keeps only its provider part, which Npgsql can open.
            string entity = ConfigurationManager.ConnectionStrings["SchoolEntities"].ConnectionString;
            using (NpgsqlConnection connection = new NpgsqlConnection(new EntityConnectionStringBuilder(entity).ProviderConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // The parameter is added only for a non-null value, so SQL that mentions @value
                // must be called with one.
                if (value != null)
                {
                    command.Parameters.AddWithValue("value", value);
                }
                // ExecuteScalar gives the first column of the first row, or null when nothing
                // matches; deletion tests rely on that null, and count(*) comes back as a long.
                return command.ExecuteScalar();
            }
        }

        internal static DomainServiceSchool Context()
        {
            // The relative service name resolves against Site, so it lands at the site root, or
            // under Site's path when that path ends in a slash.
            return new DomainServiceSchool(new Uri(Site, "SilverlightApplicationSchool-Web-DomainServiceSchool.svc"));
        }

        internal static T Wait<T>(T operation) where T : OperationBase
        {
            // SpinUntil polls IsComplete for up to 20000 ms and returns false on timeout; a
            // completed operation that carries an Error fails the test as well.
            Assert.IsTrue(SpinWait.SpinUntil(() => operation.IsComplete, 20000), "the operation did not complete");
            Assert.IsNull(operation.Error);
            return operation;
        }

        private static string RunApp(Uri site, Func<ListBox, string, bool> done, out ListBox list)
        {
            // Console output is redirected for the run so both the done callback and the caller
            // can read what the app wrote; the finally block restores the original writer even
            // when Run throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                ListBox shown = null;
                // Run gets a 20-second limit and a lambda that looks up the ListBox named lb1 on
                // the MainPage root visual (null while there is none) each time it is called,
                // passing it with the output so far to done; the last ListBox seen is returned
                // through list.
                Program.Run(typeof(App), site, TimeSpan.FromSeconds(20), () => done(shown = (ListBox)((MainPage)System.Windows.Application.Current.RootVisual)?.FindName("lb1"), output.ToString()));
                list = shown;
                return output.ToString();
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [TestMethod]
        public void TheAppListsTheDepartmentsAndHoldsTheWebContext()
        {
            int departments = Convert.ToInt32(Scalar("SELECT count(*) FROM \"Department\""));
            ListBox list;
            // The app counts as done once lb1 holds as many items as the Department table has
            // rows.
            string output = RunApp(Site, (l, o) => l != null && l.Items.Count == departments, out list);
            Assert.AreEqual(departments, list.Items.Count);
            Assert.IsTrue(list.Items.All(item => item is Department));
            StringAssert.Contains(output, "lb1: SilverlightApplicationSchool.Web.Department");
            Assert.AreSame(System.Windows.Application.Current.Resources["WebContext"], WebContext.Current);
        }

        [TestMethod]
        public void AFailedLoadIsReportedToThePage()
        {
            ListBox list;
            // The same site on port 9 is expected to fail the load; the run ends once the output
            // holds a script: line, through which the page reports the unhandled error.
            string output = RunApp(new UriBuilder(Site) { Port = 9 }.Uri, (l, o) => o.Contains("script:"), out list);
            Assert.AreEqual(0, list.Items.Count);
            StringAssert.Contains(output, "script: throw new Error(\"Unhandled Error in Silverlight Application Load operation failed for query 'GetDepartments'.");
        }

        [TestMethod]
        public void EachQueryLoadsItsSet()
        {
            DomainServiceSchool context = Context();
            // count(*) arrives as a boxed long, and AreEqual on objects also compares the boxed
            // type, so the entity count is cast to long.
            Assert.AreEqual(Scalar("SELECT count(*) FROM \"Course\""), (long)Wait(context.Load(context.GetCoursesQuery())).Entities.Count());
            Assert.AreEqual(Scalar("SELECT count(*) FROM \"Department\""), (long)Wait(context.Load(context.GetDepartmentsQuery())).Entities.Count());
            Assert.AreEqual(Scalar("SELECT count(*) FROM \"OfficeAssignment\""), (long)Wait(context.Load(context.GetOfficeAssignmentsQuery())).Entities.Count());
            Assert.AreEqual(Scalar("SELECT count(*) FROM \"OnlineCourse\""), (long)Wait(context.Load(context.GetOnlineCoursesQuery())).Entities.Count());
            Assert.AreEqual(Scalar("SELECT count(*) FROM \"OnsiteCourse\""), (long)Wait(context.Load(context.GetOnsiteCoursesQuery())).Entities.Count());
            Assert.AreEqual(Scalar("SELECT count(*) FROM \"Person\""), (long)Wait(context.Load(context.GetPeopleQuery())).Entities.Count());
            Assert.AreEqual(Scalar("SELECT count(*) FROM \"StudentGrade\""), (long)Wait(context.Load(context.GetStudentGradesQuery())).Entities.Count());
            Assert.AreEqual(Scalar("SELECT \"Name\" FROM \"Department\" WHERE \"DepartmentID\" = @value", 1), context.Departments.Single(d => d.DepartmentID == 1).Name);
        }
    }
}
