namespace SilverlightApplicationSchool.Web
{
    using System;
    using System.Collections.Generic;
    using System.Data.Objects;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// The ObjectContext of the School model (ModelSchool.csdl, .ssdl and .msl, embedded in this assembly).
    /// </summary>
    public partial class SchoolEntities : ObjectContext
    {
        static SchoolEntities()
        {
            // Mono's System.Data.Entity lacks its schema resources (System.Data.Resources.*.xsd); the
            // EntityFramework 6 assembly holds the same ones under the same names.
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) => e.Name.StartsWith("System.Data.Resources.")
                ? Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                : null;
        }

        /// <summary>
        /// Initializes a new SchoolEntities object using the 'SchoolEntities' connection string of the configuration.
        /// </summary>
        public SchoolEntities() : base("name=SchoolEntities", "SchoolEntities")
        {
        }

        /// <summary>
        /// Initializes a new SchoolEntities object.
        /// </summary>
        public SchoolEntities(string connectionString) : base(connectionString, "SchoolEntities")
        {
        }

        private ObjectSet<Course> _courses;

        public ObjectSet<Course> Courses
        {
            get
            {
                return this._courses ?? (this._courses = base.CreateObjectSet<Course>("Courses"));
            }
        }

        private ObjectSet<Department> _departments;

        public ObjectSet<Department> Departments
        {
            get
            {
                return this._departments ?? (this._departments = base.CreateObjectSet<Department>("Departments"));
            }
        }

        private ObjectSet<OfficeAssignment> _officeAssignments;

        public ObjectSet<OfficeAssignment> OfficeAssignments
        {
            get
            {
                return this._officeAssignments ?? (this._officeAssignments = base.CreateObjectSet<OfficeAssignment>("OfficeAssignments"));
            }
        }

        private ObjectSet<OnlineCourse> _onlineCourses;

        public ObjectSet<OnlineCourse> OnlineCourses
        {
            get
            {
                return this._onlineCourses ?? (this._onlineCourses = base.CreateObjectSet<OnlineCourse>("OnlineCourses"));
            }
        }

        private ObjectSet<OnsiteCourse> _onsiteCourses;

        public ObjectSet<OnsiteCourse> OnsiteCourses
        {
            get
            {
                return this._onsiteCourses ?? (this._onsiteCourses = base.CreateObjectSet<OnsiteCourse>("OnsiteCourses"));
            }
        }

        private ObjectSet<Person> _people;

        public ObjectSet<Person> People
        {
            get
            {
                return this._people ?? (this._people = base.CreateObjectSet<Person>("People"));
            }
        }

        private ObjectSet<StudentGrade> _studentGrades;

        public ObjectSet<StudentGrade> StudentGrades
        {
            get
            {
                return this._studentGrades ?? (this._studentGrades = base.CreateObjectSet<StudentGrade>("StudentGrades"));
            }
        }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public partial class Course
    {
        [DataMember()]
        public int CourseID { get; set; }

        [DataMember()]
        public int Credits { get; set; }

        [DataMember()]
        public int DepartmentID { get; set; }

        [DataMember()]
        public string Title { get; set; }

        public Department Department { get; set; }

        public OnlineCourse OnlineCourse { get; set; }

        public OnsiteCourse OnsiteCourse { get; set; }

        public ICollection<StudentGrade> StudentGrades { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public partial class Department
    {
        [DataMember()]
        public Nullable<int> Administrator { get; set; }

        [DataMember()]
        public decimal Budget { get; set; }

        [DataMember()]
        public int DepartmentID { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public DateTime StartDate { get; set; }

        public ICollection<Course> Courses { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public partial class OfficeAssignment
    {
        [DataMember()]
        public int InstructorID { get; set; }

        [DataMember()]
        public string Location { get; set; }

        [DataMember()]
        public byte[] Timestamp { get; set; }

        public Person Person { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public partial class OnlineCourse
    {
        [DataMember()]
        public int CourseID { get; set; }

        [DataMember()]
        public string URL { get; set; }

        public Course Course { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public partial class OnsiteCourse
    {
        [DataMember()]
        public int CourseID { get; set; }

        [DataMember()]
        public string Days { get; set; }

        [DataMember()]
        public string Location { get; set; }

        [DataMember()]
        public DateTime Time { get; set; }

        public Course Course { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public partial class Person
    {
        [DataMember()]
        public Nullable<DateTime> EnrollmentDate { get; set; }

        [DataMember()]
        public string FirstName { get; set; }

        [DataMember()]
        public Nullable<DateTime> HireDate { get; set; }

        [DataMember()]
        public string LastName { get; set; }

        [DataMember()]
        public int PersonID { get; set; }

        public OfficeAssignment OfficeAssignment { get; set; }

        public ICollection<StudentGrade> StudentGrades { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public partial class StudentGrade
    {
        [DataMember()]
        public int CourseID { get; set; }

        [DataMember()]
        public int EnrollmentID { get; set; }

        [DataMember()]
        public Nullable<decimal> Grade { get; set; }

        [DataMember()]
        public int StudentID { get; set; }

        public Course Course { get; set; }

        public Person Person { get; set; }
    }
}
