/*
 * Exposes the School entity sets to the Silverlight client as a RIA domain service over the Entity
 * Framework context SchoolEntities. Each of the seven entity types gets a query that returns its
 * whole ObjectSet as IQueryable, so the client's query can be composed onto it. Each also gets
 * insert, update and delete methods, which the framework picks by their name prefixes when it
 * processes a submitted change set. Those methods only stage changes in ObjectContext. The base
 * class then saves the change set's operations together, after which generated keys travel back to
 * the client.
 */
namespace SilverlightApplicationSchool.Web
{
    using System.Linq;
    using System.ServiceModel.DomainServices.EntityFramework;
    using System.ServiceModel.DomainServices.Hosting;
    using System.ServiceModel.DomainServices.Server;


    // Implements application logic using the SchoolEntities context.
    [EnableClientAccess()]
    public class DomainServiceSchool : LinqToEntitiesDomainService<SchoolEntities>
    {

        /// <summary>
        /// Returning the set without running it lets the framework add the client's query options
        /// before the query executes.
        /// </summary>
        public IQueryable<Course> GetCourses()
        {
            return this.ObjectContext.Courses;
        }

        /// <summary>
        /// AddObject only stages the insert; the row is written when the whole change set is saved
        /// after every operation has run.
        /// </summary>
        public void InsertCourse(Course course)
        {
            this.ObjectContext.Courses.AddObject(course);
        }

        public void UpdateCourse(Course currentCourse)
        {
            // AttachAsModified attaches the entity with the original values the client sent and
            // applies the current ones, so properties that differ from the original are written;
            // every Update method below works the same way.
            this.ObjectContext.Courses.AttachAsModified(currentCourse, this.ChangeSet.GetOriginal(currentCourse));
        }

        public void DeleteCourse(Course course)
        {
            // The entity arrives from the client untracked, and DeleteObject throws for an entity
            // the context does not track, so it is attached first; the resulting delete finds the
            // row by its key.
            this.ObjectContext.Courses.Attach(course);
            this.ObjectContext.Courses.DeleteObject(course);
        }

        public IQueryable<Department> GetDepartments()
        {
            return this.ObjectContext.Departments;
        }

        public void InsertDepartment(Department department)
        {
            this.ObjectContext.Departments.AddObject(department);
        }

        public void UpdateDepartment(Department currentDepartment)
        {
            this.ObjectContext.Departments.AttachAsModified(currentDepartment, this.ChangeSet.GetOriginal(currentDepartment));
        }

        public void DeleteDepartment(Department department)
        {
            this.ObjectContext.Departments.Attach(department);
            this.ObjectContext.Departments.DeleteObject(department);
        }

        /// <summary>
        /// OfficeAssignment, OnlineCourse, OnsiteCourse, Person and StudentGrade repeat the Course
        /// pattern: query the whole set, AddObject, AttachAsModified with the change set original,
        /// then Attach followed by DeleteObject.
        /// </summary>
        public IQueryable<OfficeAssignment> GetOfficeAssignments()
        {
            return this.ObjectContext.OfficeAssignments;
        }

        public void InsertOfficeAssignment(OfficeAssignment officeAssignment)
        {
            this.ObjectContext.OfficeAssignments.AddObject(officeAssignment);
        }

        public void UpdateOfficeAssignment(OfficeAssignment currentOfficeAssignment)
        {
            this.ObjectContext.OfficeAssignments.AttachAsModified(currentOfficeAssignment, this.ChangeSet.GetOriginal(currentOfficeAssignment));
        }

        public void DeleteOfficeAssignment(OfficeAssignment officeAssignment)
        {
            this.ObjectContext.OfficeAssignments.Attach(officeAssignment);
            this.ObjectContext.OfficeAssignments.DeleteObject(officeAssignment);
        }

        public IQueryable<OnlineCourse> GetOnlineCourses()
        {
            return this.ObjectContext.OnlineCourses;
        }

        public void InsertOnlineCourse(OnlineCourse onlineCourse)
        {
            this.ObjectContext.OnlineCourses.AddObject(onlineCourse);
        }

        public void UpdateOnlineCourse(OnlineCourse currentOnlineCourse)
        {
            this.ObjectContext.OnlineCourses.AttachAsModified(currentOnlineCourse, this.ChangeSet.GetOriginal(currentOnlineCourse));
        }

        public void DeleteOnlineCourse(OnlineCourse onlineCourse)
        {
            this.ObjectContext.OnlineCourses.Attach(onlineCourse);
            this.ObjectContext.OnlineCourses.DeleteObject(onlineCourse);
        }

        public IQueryable<OnsiteCourse> GetOnsiteCourses()
        {
            return this.ObjectContext.OnsiteCourses;
        }

        public void InsertOnsiteCourse(OnsiteCourse onsiteCourse)
        {
            this.ObjectContext.OnsiteCourses.AddObject(onsiteCourse);
        }

        public void UpdateOnsiteCourse(OnsiteCourse currentOnsiteCourse)
        {
            this.ObjectContext.OnsiteCourses.AttachAsModified(currentOnsiteCourse, this.ChangeSet.GetOriginal(currentOnsiteCourse));
        }

        public void DeleteOnsiteCourse(OnsiteCourse onsiteCourse)
        {
            this.ObjectContext.OnsiteCourses.Attach(onsiteCourse);
            this.ObjectContext.OnsiteCourses.DeleteObject(onsiteCourse);
        }

        public IQueryable<Person> GetPeople()
        {
            return this.ObjectContext.People;
        }

        /// <summary>
        /// A person inserted without a PersonID gets the key generated by the database on save, and
        /// the entity returned in the change set result carries it back; both the client tests and
        /// the HTTP tests check for a non-zero key.
        /// </summary>
        public void InsertPerson(Person person)
        {
            this.ObjectContext.People.AddObject(person);
        }

        public void UpdatePerson(Person currentPerson)
        {
            this.ObjectContext.People.AttachAsModified(currentPerson, this.ChangeSet.GetOriginal(currentPerson));
        }

        public void DeletePerson(Person person)
        {
            this.ObjectContext.People.Attach(person);
            this.ObjectContext.People.DeleteObject(person);
        }

        public IQueryable<StudentGrade> GetStudentGrades()
        {
            return this.ObjectContext.StudentGrades;
        }

        public void InsertStudentGrade(StudentGrade studentGrade)
        {
            this.ObjectContext.StudentGrades.AddObject(studentGrade);
        }

        public void UpdateStudentGrade(StudentGrade currentStudentGrade)
        {
            this.ObjectContext.StudentGrades.AttachAsModified(currentStudentGrade, this.ChangeSet.GetOriginal(currentStudentGrade));
        }

        public void DeleteStudentGrade(StudentGrade studentGrade)
        {
            this.ObjectContext.StudentGrades.Attach(studentGrade);
            this.ObjectContext.StudentGrades.DeleteObject(studentGrade);
        }
    }
}
