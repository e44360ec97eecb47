/*
 * Tests the client entities that DomainServiceSchool generates, against the running site. Each
 * test loads departments and courses into one client context through ClientTest helpers. It then
 * checks three things: course–department links stay in step from either side, property validation
 * throws and keeps the previous value, and SubmitChanges writes inserts, updates and deletes.
 * ClientTest.Scalar reads those writes back straight from PostgreSQL. The submit test deletes its
 * new course again but keeps the inserted person and the renamed department 4, so a later run
 * starts from that state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using SilverlightApplicationSchool.Web;

namespace SilverlightApplicationSchool.Test
{
    /// <summary>
    /// Associations, validation and SubmitChanges on the client entities, through the client DomainServiceSchool
    /// against the running site.
    /// </summary>
    [TestClass]
    public class ClientDataTest
    {
        /// <summary>
        /// Departments are loaded before courses into the same context, and both loads must finish
        /// before lookups such as Single(d =&gt; d.DepartmentID == 1) can find tracked entities;
        /// Wait fails the test if either load reports an error or runs past 20 seconds.
        /// </summary>
        private static DomainServiceSchool LoadDepartmentsAndCourses()
        {
            DomainServiceSchool context = ClientTest.Context();
            ClientTest.Wait(context.Load(context.GetDepartmentsQuery()));
            ClientTest.Wait(context.Load(context.GetCoursesQuery()));
            return context;
        }

        [TestMethod]
        public void DepartmentsAndCoursesRelateBothWaysAndMove()
        {
            DomainServiceSchool context = LoadDepartmentsAndCourses();
            // The test expects departments 1 and 2 and course 1045 (in department 1) to exist;
            // Single throws if any is missing or duplicated.
            Department engineering = context.Departments.Single(d => d.DepartmentID == 1);
            Department english = context.Departments.Single(d => d.DepartmentID == 2);
            CollectionAssert.AreEquivalent(context.Courses.Where(c => c.DepartmentID == 1).ToList(), engineering.Courses.ToList());
            Course calculus = context.Courses.Single(c => c.CourseID == 1045);
            Assert.AreSame(engineering, calculus.Department);

            // Setting the reference moves the course everywhere at once: DepartmentID goes from 1
            // to 2, the course leaves engineering.Courses and joins english.Courses.
            calculus.Department = english;
            Assert.AreEqual(2, calculus.DepartmentID);
            Assert.IsFalse(engineering.Courses.Contains(calculus));
            Assert.IsTrue(english.Courses.Contains(calculus));
            Assert.AreSame(english, calculus.Department);

            // Removing the course from a collection clears its Department, and adding it to
            // another collection sets it again, so the course ends up back in department 1;
            // nothing is submitted, so the database is untouched.
            english.Courses.Remove(calculus);
            Assert.IsNull(calculus.Department);
            Assert.IsFalse(english.Courses.Contains(calculus));
            engineering.Courses.Add(calculus);
            Assert.AreSame(engineering, calculus.Department);
        }

        [TestMethod]
        public void ValidationRejectsAndKeepsTheOldValue()
        {
            DomainServiceSchool context = LoadDepartmentsAndCourses();
            Course course = context.Courses.First();
            string title = course.Title;
            // A 101-character title and an empty name are expected to throw ValidationException
            // inside the setter before the value is stored, which is why the old title and name
            // are still there afterwards.
            Assert.ThrowsException<ValidationException>(() => course.Title = new string('x', 101));
            Assert.AreEqual(title, course.Title);
            Department department = context.Departments.First();
            Assert.ThrowsException<ValidationException>(() => department.Name = "");
            Assert.AreNotEqual("", department.Name);

            int id = course.CourseID;
            // On an entity loaded into the context the key setter throws
            // InvalidOperationException, while a new detached Course accepts any CourseID, as the
            // last assertion shows.
            Assert.ThrowsException<InvalidOperationException>(() => course.CourseID = 9999);
            Assert.AreEqual(id, course.CourseID);
            Assert.AreEqual(9999, new Course { CourseID = 9999 }.CourseID);
        }

        [TestMethod]
        public void SubmitChangesReachesTheDatabase()
        {
            DomainServiceSchool context = LoadDepartmentsAndCourses();
            // The new person has no key yet; after SubmitChanges the key generated by the database
            // is copied back onto this client entity, which is why PersonID is compared with 0.
            Person person = new Person { FirstName = "Grace", LastName = "Hopper" };
            context.Persons.Add(person);
            Department economics = context.Departments.Single(d => d.DepartmentID == 4);
            economics.Name = "Economy";
            Course course = new Course { CourseID = 4100, Title = "Game Theory", Credits = 2 };
            // Adding the course to department 4's collection also adds it to context.Courses, so
            // the same submit inserts it with DepartmentID 4.
            economics.Courses.Add(course);
            Assert.IsTrue(context.Courses.Contains(course));
            ClientTest.Wait(context.SubmitChanges());

            Assert.AreNotEqual(0, person.PersonID);
            Assert.AreEqual("Hopper", ClientTest.Scalar("SELECT \"LastName\" FROM \"Person\" WHERE \"PersonID\" = @value", person.PersonID));
            Assert.AreEqual("Economy", ClientTest.Scalar("SELECT \"Name\" FROM \"Department\" WHERE \"DepartmentID\" = @value", 4));
            Assert.AreEqual(4, ClientTest.Scalar("SELECT \"DepartmentID\" FROM \"Course\" WHERE \"CourseID\" = @value", 4100));

            // Removing from the entity set marks the course for deletion; after the second submit
            // Scalar finds no row and returns null, and the person and department saved earlier
            // are back to Unmodified.
            context.Courses.Remove(course);
            ClientTest.Wait(context.SubmitChanges());
            Assert.IsNull(ClientTest.Scalar("SELECT \"Title\" FROM \"Course\" WHERE \"CourseID\" = @value", 4100));
            Assert.IsFalse(context.Courses.Contains(course));
            Assert.AreEqual(EntityState.Unmodified, person.EntityState);
            Assert.AreEqual(EntityState.Unmodified, economics.EntityState);
        }
    }
}
