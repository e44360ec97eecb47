/*
 * Calls the domain service endpoint directly over HTTP, writing and reading DataContract XML as
 * the client would. Results are checked against the database through
 * SchoolEntitiesDataTest.Scalar. Call sends a GET when it has no change set and a POST carrying
 * the serialized change set otherwise. The tests cover a plain query, an insert followed by an
 * update and a delete, and the error returned for an unknown operation.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using SilverlightApplicationSchool.Web;

namespace TestProjectWeb
{
    /// <summary>
    /// Calls the running site (its address in SCHOOL_SITE, set by ./school.sh test) as the client does.
    /// </summary>
    [TestClass]
    public class DomainServiceSchoolTest
    {
        /// <summary>
        /// The trailing slash keeps the .svc segment in the path, so an operation name resolves
        /// beneath it instead of replacing it.
        /// </summary>
        private static readonly Uri Service = new Uri(new Uri(Environment.GetEnvironmentVariable("SCHOOL_SITE")), "SilverlightApplicationSchool-Web-DomainServiceSchool.svc/");

        private static T Call<T>(string operation, T changeSet = null) where T : class
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(Service, operation));
            // Person is listed as a known type so Person instances held in ChangeSetEntry.Entity
            // serialize and deserialize as Person; a change set holding another entity type would
            // need that type listed too.
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), new[] { typeof(Person) });
            // With a change set the request becomes a POST whose body is the serialized array, and
            // the reply is read back as the same type T.
            if (changeSet != null)
            {
                request.Method = "POST";
                using (Stream body = request.GetRequestStream())
                {
                    serializer.WriteObject(body, changeSet);
                }
            }
            // GetResponse throws WebException for an error status, which
            // AnUnknownOperationIsAnError relies on.
            using (WebResponse response = request.GetResponse())
            {
                return (T)serializer.ReadObject(response.GetResponseStream());
            }
        }

        private static object LastName(int personID)
        {
            return SchoolEntitiesDataTest.Scalar("SELECT \"LastName\" FROM \"Person\" WHERE \"PersonID\" = @id", personID);
        }

        [TestMethod]
        public void GetDepartmentsReturnsTheDepartments()
        {
            Department[] departments = Call<Department[]>("GetDepartments");
            Assert.AreEqual(SchoolEntitiesDataTest.Scalar("SELECT string_agg(\"Name\", ',' ORDER BY \"DepartmentID\") FROM \"Department\""),
                string.Join(",", departments.OrderBy(d => d.DepartmentID).Select(d => d.Name)));
        }

        [TestMethod]
        public void SubmitChangesInsertsUpdatesAndDeletes()
        {
            // Each entry has its own Id, and the test reads the returned entries by position, so
            // the first result holds the first person with the key the database generated.
            ChangeSetEntry[] inserted = Call("SubmitChanges", new[]
            {
                new ChangeSetEntry { Id = 0, Operation = DomainOperation.Insert, Entity = new Person { FirstName = "Ada", LastName = "Lovelace" } },
                new ChangeSetEntry { Id = 1, Operation = DomainOperation.Insert, Entity = new Person { FirstName = "Alan", LastName = "Turing" } },
            });
            Person ada = (Person)inserted[0].Entity;
            Person alan = (Person)inserted[1].Entity;
            Assert.AreNotEqual(0, ada.PersonID);
            Assert.AreEqual("Lovelace", LastName(ada.PersonID));

            // The original sent holds only the key, so LastName differs from it and is updated to
            // King, while the second person is deleted by the key it received on insert.
            Person original = new Person { PersonID = ada.PersonID };
            ada.LastName = "King";
            Call("SubmitChanges", new[]
            {
                new ChangeSetEntry { Id = 0, Operation = DomainOperation.Update, Entity = ada, OriginalEntity = original },
                new ChangeSetEntry { Id = 1, Operation = DomainOperation.Delete, Entity = alan },
            });
            Assert.AreEqual("King", LastName(ada.PersonID));
            Assert.IsNull(LastName(alan.PersonID));
        }

        [TestMethod]
        public void AnUnknownOperationIsAnError()
        {
            // The misspelt name still reaches the service, which answers with status 500 and a
            // message naming the GET operation it could not match.
            WebException error = Assert.ThrowsException<WebException>(() => Call<Department[]>("GetDepartmentz"));
            using (StreamReader reader = new StreamReader(error.Response.GetResponseStream()))
            {
                Assert.AreEqual(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
                StringAssert.Contains(reader.ReadToEnd(), "has no operation GET GetDepartmentz");
            }
        }
    }
}
