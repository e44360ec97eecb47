namespace SilverlightApplicationSchool.Web {
    /// <summary>
    /// 'OnlineCourse' is an entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public sealed class OnlineCourse : global::System.ServiceModel.DomainServices.Client.Entity {

        private global::System.ServiceModel.DomainServices.Client.EntityRef<Course> _course;

        private int _courseID;

        private string _url;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineCourse"/> class.
        /// </summary>
        public OnlineCourse() {
        }

        /// <summary>
        /// Gets or sets the 'Course' entity related to this 'OnlineCourse'.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Course_OnlineCourse", "CourseID", "CourseID", IsForeignKey=true)]
        public Course Course {
            get {
                if ((this._course == null)) {
                    this._course = new global::System.ServiceModel.DomainServices.Client.EntityRef<Course>(this, "Course", this.FilterCourse);
                }
                return this._course.Entity;
            }
            set {
                Course previous = this.Course;
                if ((previous != value)) {
                    this.ValidateProperty("Course", value);
                    if ((previous != null)) {
                        this._course.Entity = null;
                        previous.OnlineCourse = null;
                    }
                    if ((value != null)) {
                        this.CourseID = value.CourseID;
                    }
                    else {
                        this.CourseID = default(int);
                    }
                    this._course.Entity = value;
                    if ((value != null)) {
                        value.OnlineCourse = this;
                    }
                    this.RaisePropertyChanged("Course");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'CourseID' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        public int CourseID {
            get {
                return this._courseID;
            }
            set {
                if ((this._courseID != value)) {
                    this.RaiseDataMemberChanging("CourseID");
                    this.ValidateProperty("CourseID", value);
                    this._courseID = value;
                    this.RaiseDataMemberChanged("CourseID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'URL' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(100)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string URL {
            get {
                return this._url;
            }
            set {
                if ((this._url != value)) {
                    this.RaiseDataMemberChanging("URL");
                    this.ValidateProperty("URL", value);
                    this._url = value;
                    this.RaiseDataMemberChanged("URL");
                }
            }
        }
        private bool FilterCourse(Course entity) {
            return (entity.CourseID == this.CourseID);
        }
        /// <summary>
        /// Computes the value of the entity's identity.
        /// </summary>
        /// <returns>
        /// The entity's identity value.
        /// </returns>
        public override object GetIdentity() {
            return this._courseID;
        }
    }

    /// <summary>
    /// 'OnsiteCourse' is an entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public sealed class OnsiteCourse : global::System.ServiceModel.DomainServices.Client.Entity {

        private global::System.ServiceModel.DomainServices.Client.EntityRef<Course> _course;

        private int _courseID;

        private string _days;

        private string _location;

        private System.DateTime _time;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnsiteCourse"/> class.
        /// </summary>
        public OnsiteCourse() {
        }

        /// <summary>
        /// Gets or sets the 'Course' entity related to this 'OnsiteCourse'.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Course_OnsiteCourse", "CourseID", "CourseID", IsForeignKey=true)]
        public Course Course {
            get {
                if ((this._course == null)) {
                    this._course = new global::System.ServiceModel.DomainServices.Client.EntityRef<Course>(this, "Course", this.FilterCourse);
                }
                return this._course.Entity;
            }
            set {
                Course previous = this.Course;
                if ((previous != value)) {
                    this.ValidateProperty("Course", value);
                    if ((previous != null)) {
                        this._course.Entity = null;
                        previous.OnsiteCourse = null;
                    }
                    if ((value != null)) {
                        this.CourseID = value.CourseID;
                    }
                    else {
                        this.CourseID = default(int);
                    }
                    this._course.Entity = value;
                    if ((value != null)) {
                        value.OnsiteCourse = this;
                    }
                    this.RaisePropertyChanged("Course");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'CourseID' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        public int CourseID {
            get {
                return this._courseID;
            }
            set {
                if ((this._courseID != value)) {
                    this.RaiseDataMemberChanging("CourseID");
                    this.ValidateProperty("CourseID", value);
                    this._courseID = value;
                    this.RaiseDataMemberChanged("CourseID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Days' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Days {
            get {
                return this._days;
            }
            set {
                if ((this._days != value)) {
                    this.RaiseDataMemberChanging("Days");
                    this.ValidateProperty("Days", value);
                    this._days = value;
                    this.RaiseDataMemberChanged("Days");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Location' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this._location;
            }
            set {
                if ((this._location != value)) {
                    this.RaiseDataMemberChanging("Location");
                    this.ValidateProperty("Location", value);
                    this._location = value;
                    this.RaiseDataMemberChanged("Location");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Time' value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Time {
            get {
                return this._time;
            }
            set {
                if ((this._time != value)) {
                    this.RaiseDataMemberChanging("Time");
                    this.ValidateProperty("Time", value);
                    this._time = value;
                    this.RaiseDataMemberChanged("Time");
                }
            }
        }
        private bool FilterCourse(Course entity) {
            return (entity.CourseID == this.CourseID);
        }
        /// <summary>
        /// Computes the value of the entity's identity.
        /// </summary>
        /// <returns>
        /// The entity's identity value.
        /// </returns>
        public override object GetIdentity() {
            return this._courseID;
        }
    }

    /// <summary>
    /// 'Person' is an entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public sealed class Person : global::System.ServiceModel.DomainServices.Client.Entity {

        private global::System.Nullable<System.DateTime> _enrollmentDate;

        private string _firstName;

        private global::System.Nullable<System.DateTime> _hireDate;

        private string _lastName;

        private global::System.ServiceModel.DomainServices.Client.EntityRef<OfficeAssignment> _officeAssignment;

        private int _personID;

        private global::System.ServiceModel.DomainServices.Client.EntityCollection<StudentGrade> _studentGrades;

        /// <summary>
        /// Initializes a new instance of the <see cref="Person"/> class.
        /// </summary>
        public Person() {
        }

        /// <summary>
        /// Gets or sets the 'EnrollmentDate' value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<System.DateTime> EnrollmentDate {
            get {
                return this._enrollmentDate;
            }
            set {
                if ((this._enrollmentDate != value)) {
                    this.RaiseDataMemberChanging("EnrollmentDate");
                    this.ValidateProperty("EnrollmentDate", value);
                    this._enrollmentDate = value;
                    this.RaiseDataMemberChanged("EnrollmentDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'FirstName' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this._firstName;
            }
            set {
                if ((this._firstName != value)) {
                    this.RaiseDataMemberChanging("FirstName");
                    this.ValidateProperty("FirstName", value);
                    this._firstName = value;
                    this.RaiseDataMemberChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'HireDate' value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<System.DateTime> HireDate {
            get {
                return this._hireDate;
            }
            set {
                if ((this._hireDate != value)) {
                    this.RaiseDataMemberChanging("HireDate");
                    this.ValidateProperty("HireDate", value);
                    this._hireDate = value;
                    this.RaiseDataMemberChanged("HireDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'LastName' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this._lastName;
            }
            set {
                if ((this._lastName != value)) {
                    this.RaiseDataMemberChanging("LastName");
                    this.ValidateProperty("LastName", value);
                    this._lastName = value;
                    this.RaiseDataMemberChanged("LastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OfficeAssignment' entity related to this 'Person'.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Person_OfficeAssignment", "PersonID", "InstructorID")]
        public OfficeAssignment OfficeAssignment {
            get {
                if ((this._officeAssignment == null)) {
                    this._officeAssignment = new global::System.ServiceModel.DomainServices.Client.EntityRef<OfficeAssignment>(this, "OfficeAssignment", this.FilterOfficeAssignment);
                }
                return this._officeAssignment.Entity;
            }
            set {
                OfficeAssignment previous = this.OfficeAssignment;
                if ((previous != value)) {
                    this.ValidateProperty("OfficeAssignment", value);
                    if ((previous != null)) {
                        this._officeAssignment.Entity = null;
                        previous.Person = null;
                    }
                    this._officeAssignment.Entity = value;
                    if ((value != null)) {
                        value.Person = this;
                    }
                    this.RaisePropertyChanged("OfficeAssignment");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'PersonID' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.EditableAttribute(false, AllowInitialValue=true)]
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        public int PersonID {
            get {
                return this._personID;
            }
            set {
                if ((this._personID != value)) {
                    this.ValidateProperty("PersonID", value);
                    this._personID = value;
                    this.RaisePropertyChanged("PersonID");
                }
            }
        }

        /// <summary>
        /// Gets the 'StudentGrades' collection related to this 'Person'.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Person_StudentGrade", "PersonID", "StudentID")]
        public global::System.ServiceModel.DomainServices.Client.EntityCollection<StudentGrade> StudentGrades {
            get {
                if ((this._studentGrades == null)) {
                    this._studentGrades = new global::System.ServiceModel.DomainServices.Client.EntityCollection<StudentGrade>(this, "StudentGrades", this.FilterStudentGrades, this.AttachStudentGrades, this.DetachStudentGrades);
                }
                return this._studentGrades;
            }
        }
        private bool FilterOfficeAssignment(OfficeAssignment entity) {
            return (entity.InstructorID == this.PersonID);
        }
        private void AttachStudentGrades(StudentGrade entity) {
            entity.Person = this;
        }
        private void DetachStudentGrades(StudentGrade entity) {
            entity.Person = null;
        }
        private bool FilterStudentGrades(StudentGrade entity) {
            return (entity.StudentID == this.PersonID);
        }
        /// <summary>
        /// Computes the value of the entity's identity.
        /// </summary>
        /// <returns>
        /// The entity's identity value.
        /// </returns>
        public override object GetIdentity() {
            return this._personID;
        }
    }

    /// <summary>
    /// 'StudentGrade' is an entity class.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public sealed class StudentGrade : global::System.ServiceModel.DomainServices.Client.Entity {

        private global::System.ServiceModel.DomainServices.Client.EntityRef<Course> _course;

        private int _courseID;

        private int _enrollmentID;

        private global::System.Nullable<decimal> _grade;

        private global::System.ServiceModel.DomainServices.Client.EntityRef<Person> _person;

        private int _studentID;

        /// <summary>
        /// Initializes a new instance of the <see cref="StudentGrade"/> class.
        /// </summary>
        public StudentGrade() {
        }

        /// <summary>
        /// Gets or sets the 'Course' entity related to this 'StudentGrade'.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Course_StudentGrade", "CourseID", "CourseID", IsForeignKey=true)]
        public Course Course {
            get {
                if ((this._course == null)) {
                    this._course = new global::System.ServiceModel.DomainServices.Client.EntityRef<Course>(this, "Course", this.FilterCourse);
                }
                return this._course.Entity;
            }
            set {
                Course previous = this.Course;
                if ((previous != value)) {
                    this.ValidateProperty("Course", value);
                    if ((previous != null)) {
                        this._course.Entity = null;
                        previous.StudentGrades.Remove(this);
                    }
                    if ((value != null)) {
                        this.CourseID = value.CourseID;
                    }
                    else {
                        this.CourseID = default(int);
                    }
                    this._course.Entity = value;
                    if ((value != null)) {
                        value.StudentGrades.Add(this);
                    }
                    this.RaisePropertyChanged("Course");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'CourseID' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CourseID {
            get {
                return this._courseID;
            }
            set {
                if ((this._courseID != value)) {
                    this.RaiseDataMemberChanging("CourseID");
                    this.ValidateProperty("CourseID", value);
                    this._courseID = value;
                    this.RaiseDataMemberChanged("CourseID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'EnrollmentID' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.EditableAttribute(false, AllowInitialValue=true)]
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EnrollmentID {
            get {
                return this._enrollmentID;
            }
            set {
                if ((this._enrollmentID != value)) {
                    this.ValidateProperty("EnrollmentID", value);
                    this._enrollmentID = value;
                    this.RaisePropertyChanged("EnrollmentID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Grade' value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> Grade {
            get {
                return this._grade;
            }
            set {
                if ((this._grade != value)) {
                    this.RaiseDataMemberChanging("Grade");
                    this.ValidateProperty("Grade", value);
                    this._grade = value;
                    this.RaiseDataMemberChanged("Grade");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Person' entity related to this 'StudentGrade'.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Person_StudentGrade", "StudentID", "PersonID", IsForeignKey=true)]
        public Person Person {
            get {
                if ((this._person == null)) {
                    this._person = new global::System.ServiceModel.DomainServices.Client.EntityRef<Person>(this, "Person", this.FilterPerson);
                }
                return this._person.Entity;
            }
            set {
                Person previous = this.Person;
                if ((previous != value)) {
                    this.ValidateProperty("Person", value);
                    if ((previous != null)) {
                        this._person.Entity = null;
                        previous.StudentGrades.Remove(this);
                    }
                    if ((value != null)) {
                        this.StudentID = value.PersonID;
                    }
                    else {
                        this.StudentID = default(int);
                    }
                    this._person.Entity = value;
                    if ((value != null)) {
                        value.StudentGrades.Add(this);
                    }
                    this.RaisePropertyChanged("Person");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'StudentID' value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int StudentID {
            get {
                return this._studentID;
            }
            set {
                if ((this._studentID != value)) {
                    this.RaiseDataMemberChanging("StudentID");
                    this.ValidateProperty("StudentID", value);
                    this._studentID = value;
                    this.RaiseDataMemberChanged("StudentID");
                }
            }
        }

        private bool FilterCourse(Course entity) {
            return (entity.CourseID == this.CourseID);
        }

        private bool FilterPerson(Person entity) {
            return (entity.PersonID == this.StudentID);
        }

        /// <summary>
        /// Computes the value of the entity's identity.
        /// </summary>
        /// <returns>
        /// The entity's identity value.
        /// </returns>
        public override object GetIdentity() {
            return this._enrollmentID;
        }
        
    }
}
