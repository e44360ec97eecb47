namespace SilverlightApplicationSchool.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'DomainServiceSchool' DomainContext.
    /// </summary>
    public sealed class DomainServiceSchool : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainServiceSchool"/> class.
        /// </summary>
        public DomainServiceSchool() : 
                this((new WebDomainClient<SilverlightApplicationSchool.Web.DomainServiceSchool.IDomainServiceSchoolContract>(new System.Uri("SilverlightApplicationSchool-Web-DomainServiceSchool.svc", System.UriKind.Relative))))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainServiceSchool"/> class.
        /// </summary>
        /// <param name="serviceUri">Absolute address for the service this DomainContext should connect to.</param>
        public DomainServiceSchool(System.Uri serviceUri) : 
                this((new WebDomainClient<SilverlightApplicationSchool.Web.DomainServiceSchool.IDomainServiceSchoolContract>(serviceUri)))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainServiceSchool"/> class.
        /// </summary>
        /// <param name="domainClient">The DomainClient instance to use for this DomainContext.</param>
        public DomainServiceSchool(DomainClient domainClient) : 
                base(domainClient)
        {
        }
        
        #region Entity Set Properties
        
        /// <summary>
        /// Gets the set of <see cref="Course"/> entities on this <see cref="DomainServiceSchool"/>.
        /// </summary>
        public EntitySet<Course> Courses
        {
            get
            {
                // Each set property looks its set up by type in the container, so a type that the
                // container never registered cannot be returned here.
                return this.EntityContainer.GetEntitySet<Course>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="Department"/> entities on this <see cref="DomainServiceSchool"/>.
        /// </summary>
        public EntitySet<Department> Departments
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Department>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="OfficeAssignment"/> entities on this <see cref="DomainServiceSchool"/>.
        /// </summary>
        public EntitySet<OfficeAssignment> OfficeAssignments
        {
            get
            {
                return this.EntityContainer.GetEntitySet<OfficeAssignment>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="OnlineCourse"/> entities on this <see cref="DomainServiceSchool"/>.
        /// </summary>
        public EntitySet<OnlineCourse> OnlineCourses
        {
            get
            {
                return this.EntityContainer.GetEntitySet<OnlineCourse>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="OnsiteCourse"/> entities on this <see cref="DomainServiceSchool"/>.
        /// </summary>
        public EntitySet<OnsiteCourse> OnsiteCourses
        {
            get
            {
                return this.EntityContainer.GetEntitySet<OnsiteCourse>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="Person"/> entities on this <see cref="DomainServiceSchool"/>.
        /// </summary>
        public EntitySet<Person> Persons
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Person>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="StudentGrade"/> entities on this <see cref="DomainServiceSchool"/>.
        /// </summary>
        public EntitySet<StudentGrade> StudentGrades
        {
            get
            {
                return this.EntityContainer.GetEntitySet<StudentGrade>();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Course}"/> that can be used to invoke 'GetCourses'.
        /// </summary>
        public EntityQuery<Course> GetCoursesQuery()
        {
            this.ValidateMethod("GetCoursesQuery", null);
            return base.CreateQuery<Course>("GetCourses", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Department}"/> that can be used to invoke 'GetDepartments'.
        /// </summary>
        public EntityQuery<Department> GetDepartmentsQuery()
        {
            this.ValidateMethod("GetDepartmentsQuery", null);
            // Every query method names its service operation as a string, so a rename on the
            // server must be matched here and in the contract below or the call fails at run time.
            return base.CreateQuery<Department>("GetDepartments", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{OfficeAssignment}"/> that can be used to invoke 'GetOfficeAssignments'.
        /// </summary>
        public EntityQuery<OfficeAssignment> GetOfficeAssignmentsQuery()
        {
            this.ValidateMethod("GetOfficeAssignmentsQuery", null);
            return base.CreateQuery<OfficeAssignment>("GetOfficeAssignments", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{OnlineCourse}"/> that can be used to invoke 'GetOnlineCourses'.
        /// </summary>
        public EntityQuery<OnlineCourse> GetOnlineCoursesQuery()
        {
            this.ValidateMethod("GetOnlineCoursesQuery", null);
            return base.CreateQuery<OnlineCourse>("GetOnlineCourses", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{OnsiteCourse}"/> that can be used to invoke 'GetOnsiteCourses'.
        /// </summary>
        public EntityQuery<OnsiteCourse> GetOnsiteCoursesQuery()
        {
            this.ValidateMethod("GetOnsiteCoursesQuery", null);
            return base.CreateQuery<OnsiteCourse>("GetOnsiteCourses", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Person}"/> that can be used to invoke 'GetPeople'.
        /// </summary>
        public EntityQuery<Person> GetPeopleQuery()
        {
            this.ValidateMethod("GetPeopleQuery", null);
            return base.CreateQuery<Person>("GetPeople", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{StudentGrade}"/> that can be used to invoke 'GetStudentGrades'.
        /// </summary>
        public EntityQuery<StudentGrade> GetStudentGradesQuery()
        {
            this.ValidateMethod("GetStudentGradesQuery", null);
            return base.CreateQuery<StudentGrade>("GetStudentGrades", null, false, true);
        }
        #endregion
        /// <summary>
        /// Creates a new <see cref="EntityContainer" /> that is used as the backing container for
        /// the <see cref="DomainServiceSchool"/>.
        /// </summary>
        protected override EntityContainer CreateEntityContainer()
        {
            // The container made here decides which entity sets exist; the set properties above
            // depend on it.
            return new DomainServiceSchoolEntityContainer();
        }
        
        /// <summary>
        /// Service contract for the 'DomainServiceSchool' DomainService.
        /// </summary>
        [ServiceContract()]
        public interface IDomainServiceSchoolContract
        {
            
            /// <summary>
            /// Asynchronously invokes the 'GetCourses' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/GetCoursesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/GetCourses", ReplyAction="http://tempuri.org/DomainServiceSchool/GetCoursesResponse")]
            [WebGet()]
            IAsyncResult BeginGetCourses(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginGetCourses'.
            /// </summary>
            QueryResult<Course> EndGetCourses(IAsyncResult result);
            
            /// <summary>
            /// Asynchronously invokes the 'GetDepartments' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/GetDepartmentsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/GetDepartments", ReplyAction="http://tempuri.org/DomainServiceSchool/GetDepartmentsResponse")]
            [WebGet()]
            IAsyncResult BeginGetDepartments(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginGetDepartments'.
            /// </summary>
            QueryResult<Department> EndGetDepartments(IAsyncResult result);
            
            /// <summary>
            /// Asynchronously invokes the 'GetOfficeAssignments' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/GetOfficeAssignmentsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/GetOfficeAssignments", ReplyAction="http://tempuri.org/DomainServiceSchool/GetOfficeAssignmentsResponse")]
            [WebGet()]
            IAsyncResult BeginGetOfficeAssignments(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginGetOfficeAssignments'.
            /// </summary>
            QueryResult<OfficeAssignment> EndGetOfficeAssignments(IAsyncResult result);
            
            /// <summary>
            /// Asynchronously invokes the 'GetOnlineCourses' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/GetOnlineCoursesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/GetOnlineCourses", ReplyAction="http://tempuri.org/DomainServiceSchool/GetOnlineCoursesResponse")]
            [WebGet()]
            IAsyncResult BeginGetOnlineCourses(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginGetOnlineCourses'.
            /// </summary>
            QueryResult<OnlineCourse> EndGetOnlineCourses(IAsyncResult result);
            
            /// <summary>
            /// Asynchronously invokes the 'GetOnsiteCourses' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/GetOnsiteCoursesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/GetOnsiteCourses", ReplyAction="http://tempuri.org/DomainServiceSchool/GetOnsiteCoursesResponse")]
            [WebGet()]
            IAsyncResult BeginGetOnsiteCourses(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginGetOnsiteCourses'.
            /// </summary>
            QueryResult<OnsiteCourse> EndGetOnsiteCourses(IAsyncResult result);
            
            /// <summary>
            /// Asynchronously invokes the 'GetPeople' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/GetPeopleDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/GetPeople", ReplyAction="http://tempuri.org/DomainServiceSchool/GetPeopleResponse")]
            [WebGet()]
            IAsyncResult BeginGetPeople(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginGetPeople'.
            /// </summary>
            QueryResult<Person> EndGetPeople(IAsyncResult result);
            
            /// <summary>
            /// Asynchronously invokes the 'GetStudentGrades' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/GetStudentGradesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/GetStudentGrades", ReplyAction="http://tempuri.org/DomainServiceSchool/GetStudentGradesResponse")]
            [WebGet()]
            IAsyncResult BeginGetStudentGrades(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginGetStudentGrades'.
            /// </summary>
            QueryResult<StudentGrade> EndGetStudentGrades(IAsyncResult result);
            
            /// <summary>
            /// Asynchronously invokes the 'SubmitChanges' operation.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceSchool/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/DomainServiceSchool/SubmitChanges", ReplyAction="http://tempuri.org/DomainServiceSchool/SubmitChangesResponse")]
            IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous operation begun by 'BeginSubmitChanges'.
            /// </summary>
            IEnumerable<ChangeSetEntry> EndSubmitChanges(IAsyncResult result);
        }
        
        /// <summary>
        /// Contains the client representations of the server entitysets exposed by 'DomainServiceSchool'
        /// </summary>
        internal sealed class DomainServiceSchoolEntityContainer : EntityContainer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="DomainServiceSchoolEntityContainer"/> class.
            /// </summary>
            public DomainServiceSchoolEntityContainer()
            {
                // All seven sets are registered with every operation allowed, so local inserts,
                // edits and deletes on any of these types can be submitted.
                this.CreateEntitySet<SilverlightApplicationSchool.Web.Course>(EntitySetOperations.All);
                this.CreateEntitySet<SilverlightApplicationSchool.Web.Department>(EntitySetOperations.All);
                this.CreateEntitySet<SilverlightApplicationSchool.Web.OfficeAssignment>(EntitySetOperations.All);
                this.CreateEntitySet<SilverlightApplicationSchool.Web.OnlineCourse>(EntitySetOperations.All);
                this.CreateEntitySet<SilverlightApplicationSchool.Web.OnsiteCourse>(EntitySetOperations.All);
                this.CreateEntitySet<SilverlightApplicationSchool.Web.Person>(EntitySetOperations.All);
                this.CreateEntitySet<SilverlightApplicationSchool.Web.StudentGrade>(EntitySetOperations.All);
            }
        }
    }
    
    /// <summary>
    /// Represents a single course.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public sealed partial class Course : Entity
    {
        
        private int _courseID;
        
        private int _credits;
        
        private EntityRef<Department> _department;
        
        private int _departmentID;
        
        private EntityRef<OnlineCourse> _onlineCourse;
        
        private EntityRef<OnsiteCourse> _onsiteCourse;
        
        private EntityCollection<StudentGrade> _studentGrades;
        
        private string _title;
        
        #region Extensibility Method Declarations
        /// <summary>
        /// This method is invoked from the constructor once initialization is complete and
        /// can be used for further object setup.
        /// </summary>
        partial void OnCreated();
        partial void OnCourseIDChanging(int value);
        partial void OnCourseIDChanged();
        partial void OnCreditsChanging(int value);
        partial void OnCreditsChanged();
        partial void OnDepartmentChanging(Department value);
        partial void OnDepartmentChanged();
        partial void OnDepartmentIDChanging(int value);
        partial void OnDepartmentIDChanged();
        partial void OnOnlineCourseChanging(OnlineCourse value);
        partial void OnOnlineCourseChanged();
        partial void OnOnsiteCourseChanging(OnsiteCourse value);
        partial void OnOnsiteCourseChanged();
        partial void OnTitleChanging(string value);
        partial void OnTitleChanged();
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Course"/> class.
        /// </summary>
        public Course()
        {
            // OnCreated is called last in the constructor, so a partial implementation sees fields
            // at their defaults and association holders not yet created.
            this.OnCreated();
        }
        
        /// <summary>
        /// Gets or sets the 'CourseID' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int CourseID
        {
            get
            {
                return this._courseID;
            }
            // CourseID is the key and may only take an initial value, so changes after that are
            // rejected by validation, which runs first here.
            set
            {
                if ((this._courseID != value))
                {
                    // Here validation runs before the changing hook and only property-changed is
                    // raised, unlike the other data members, which report data-member changing and
                    // changed around the store.
                    this.ValidateProperty("CourseID", value);
                    this.OnCourseIDChanging(value);
                    this._courseID = value;
                    this.RaisePropertyChanged("CourseID");
                    this.OnCourseIDChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Credits' value.
        /// </summary>
        [DataMember()]
        public int Credits
        {
            get
            {
                return this._credits;
            }
            set
            {
                // Setting a value equal to the current one does nothing: no validation, no events,
                // no hooks.
                if ((this._credits != value))
                {
                    this.OnCreditsChanging(value);
                    this.RaiseDataMemberChanging("Credits");
                    this.ValidateProperty("Credits", value);
                    this._credits = value;
                    this.RaiseDataMemberChanged("Credits");
                    this.OnCreditsChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Department' value.
        /// </summary>
        [Association("Department_Course", "DepartmentID", "DepartmentID", IsForeignKey=true)]
        [XmlIgnore()]
        public Department Department
        {
            get
            {
                // The reference holder is created on first read, so the setter below, which reads
                // the getter first, never finds it null.
                if ((this._department == null))
                {
                    this._department = new EntityRef<Department>(this, "Department", this.FilterDepartment);
                }
                return this._department.Entity;
            }
            // Setting Department keeps three things in step: the old department's course
            // collection, the DepartmentID key, and the new department's collection.
            set
            {
                // Reading the property here creates the reference holder if needed, which the null
                // assignment below depends on.
                Department oldValue = this.Department;
                if ((oldValue != value))
                {
                    this.ValidateProperty("Department", value);
                    this.OnDepartmentChanging(value);
                    // The reference is cleared before the course is taken out of the old
                    // collection; that removal calls back into this setter with null, and the
                    // getter then returns null, so the call ends there.
                    if ((oldValue != null))
                    {
                        this._department.Entity = null;
                        oldValue.Courses.Remove(this);
                    }
                    if ((value != null))
                    {
                        // The foreign key is copied from the new department before the reference
                        // is set, so the filter below already matches when the reference is read
                        // again.
                        this.DepartmentID = value.DepartmentID;
                    }
                    else
                    {
                        // Clearing the department sets DepartmentID to 0 rather than keeping the
                        // old key.
                        this.DepartmentID = default(int);
                    }
                    this._department.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the collection calls AttachCourses, which sets this property
                        // again; by now it already holds the value, so that nested set does
                        // nothing.
                        value.Courses.Add(this);
                    }
                    this.RaisePropertyChanged("Department");
                    this.OnDepartmentChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'DepartmentID' value.
        /// </summary>
        [DataMember()]
        [RoundtripOriginal()]
        public int DepartmentID
        {
            get
            {
                return this._departmentID;
            }
            set
            {
                // DepartmentID can be set directly without touching the Department reference; the
                // reference filter compares against this key.
                if ((this._departmentID != value))
                {
                    this.OnDepartmentIDChanging(value);
                    this.RaiseDataMemberChanging("DepartmentID");
                    this.ValidateProperty("DepartmentID", value);
                    this._departmentID = value;
                    this.RaiseDataMemberChanged("DepartmentID");
                    this.OnDepartmentIDChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'OnlineCourse' value.
        /// </summary>
        [Association("Course_OnlineCourse", "CourseID", "CourseID")]
        [XmlIgnore()]
        public OnlineCourse OnlineCourse
        {
            get
            {
                if ((this._onlineCourse == null))
                {
                    this._onlineCourse = new EntityRef<OnlineCourse>(this, "OnlineCourse", this.FilterOnlineCourse);
                }
                return this._onlineCourse.Entity;
            }
            set
            {
                // The one-to-one links to online and onsite course are kept two-way: each side
                // sets the other, and the equality check stops the back call.
                OnlineCourse oldValue = this.OnlineCourse;
                if ((oldValue != value))
                {
                    this.ValidateProperty("OnlineCourse", value);
                    this.OnOnlineCourseChanging(value);
                    if ((oldValue != null))
                    {
                        this._onlineCourse.Entity = null;
                        // The old partner is released only after this side's reference has been
                        // cleared, so its call back into this setter sees null and stops.
                        oldValue.Course = null;
                    }
                    this._onlineCourse.Entity = value;
                    if ((value != null))
                    {
                        // Unlike Department, no key is copied here, because this end holds no
                        // foreign key; the link is matched on CourseID, which both sides share.
                        value.Course = this;
                    }
                    this.RaisePropertyChanged("OnlineCourse");
                    this.OnOnlineCourseChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'OnsiteCourse' value.
        /// </summary>
        [Association("Course_OnsiteCourse", "CourseID", "CourseID")]
        [XmlIgnore()]
        public OnsiteCourse OnsiteCourse
        {
            get
            {
                if ((this._onsiteCourse == null))
                {
                    this._onsiteCourse = new EntityRef<OnsiteCourse>(this, "OnsiteCourse", this.FilterOnsiteCourse);
                }
                return this._onsiteCourse.Entity;
            }
            set
            {
                OnsiteCourse oldValue = this.OnsiteCourse;
                if ((oldValue != value))
                {
                    this.ValidateProperty("OnsiteCourse", value);
                    this.OnOnsiteCourseChanging(value);
                    if ((oldValue != null))
                    {
                        this._onsiteCourse.Entity = null;
                        oldValue.Course = null;
                    }
                    this._onsiteCourse.Entity = value;
                    if ((value != null))
                    {
                        value.Course = this;
                    }
                    this.RaisePropertyChanged("OnsiteCourse");
                    this.OnOnsiteCourseChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets the 'StudentGrades' value.
        /// </summary>
        [Association("Course_StudentGrade", "CourseID", "CourseID")]
        [XmlIgnore()]
        public EntityCollection<StudentGrade> StudentGrades
        {
            get
            {
                if ((this._studentGrades == null))
                {
                    // The grades collection is created on first read; adding or removing a grade
                    // through it sets or clears that grade's Course.
                    this._studentGrades = new EntityCollection<StudentGrade>(this, "StudentGrades", this.FilterStudentGrades, this.AttachStudentGrades, this.DetachStudentGrades);
                }
                return this._studentGrades;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Title' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(100)]
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                // Title is required and at most 100 characters; ValidateProperty runs before the
                // store, so an invalid value is rejected and the old one kept.
                if ((this._title != value))
                {
                    this.OnTitleChanging(value);
                    this.RaiseDataMemberChanging("Title");
                    this.ValidateProperty("Title", value);
                    this._title = value;
                    this.RaiseDataMemberChanged("Title");
                    this.OnTitleChanged();
                }
            }
        }
        #region Association Attachment
        
        /// <summary>
        /// Called by the grades collection when a grade is added, so that both sides of the link
        /// agree.
        /// </summary>
        private void AttachStudentGrades(StudentGrade entity)
        {
            entity.Course = this;
        }
        
        private void DetachStudentGrades(StudentGrade entity)
        {
            entity.Course = null;
        }
        #endregion
        #region Association Filters
        
        /// <summary>
        /// An entity passes a filter only when its key equals this object's current key, so
        /// changing CourseID or DepartmentID changes which entities the references and collections
        /// resolve to.
        /// </summary>
        private bool FilterDepartment(Department entity)
        {
            return (entity.DepartmentID == this.DepartmentID);
        }
        
        private bool FilterOnlineCourse(OnlineCourse entity)
        {
            return (entity.CourseID == this.CourseID);
        }
        
        private bool FilterOnsiteCourse(OnsiteCourse entity)
        {
            return (entity.CourseID == this.CourseID);
        }
        
        private bool FilterStudentGrades(StudentGrade entity)
        {
            return (entity.CourseID == this.CourseID);
        }
        #endregion
        
        /// <summary>
        /// Returns the key for this instance.
        /// </summary>
        /// <returns>An object that uniquely identifies this instance.</returns>
        public override object GetIdentity()
        {
            // Identity is the CourseID key alone, so two course objects with the same ID count as
            // the same entity in the container.
            return this._courseID;
        }
    }
    
    /// <summary>
    /// Represents a single department.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public sealed partial class Department : Entity
    {
        
        /// <summary>
        /// Administrator may be null; comparing a null with a number counts as a change.
        /// </summary>
        private Nullable<int> _administrator;
        
        private decimal _budget;
        
        private EntityCollection<Course> _courses;
        
        private int _departmentID;
        
        private string _name;
        
        private System.DateTime _startDate;
        
        #region Extensibility Method Declarations
        /// <summary>
        /// This method is invoked from the constructor once initialization is complete and
        /// can be used for further object setup.
        /// </summary>
        partial void OnCreated();
        partial void OnAdministratorChanging(Nullable<int> value);
        partial void OnAdministratorChanged();
        partial void OnBudgetChanging(decimal value);
        partial void OnBudgetChanged();
        partial void OnDepartmentIDChanging(int value);
        partial void OnDepartmentIDChanged();
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        partial void OnStartDateChanging(System.DateTime value);
        partial void OnStartDateChanged();
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Department"/> class.
        /// </summary>
        public Department()
        {
            this.OnCreated();
        }
        
        /// <summary>
        /// Gets or sets the 'Administrator' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> Administrator
        {
            get
            {
                return this._administrator;
            }
            set
            {
                if ((this._administrator != value))
                {
                    // For the plain data members the changing hook runs before validation, so a
                    // hook may see a value that is then rejected.
                    this.OnAdministratorChanging(value);
                    this.RaiseDataMemberChanging("Administrator");
                    this.ValidateProperty("Administrator", value);
                    this._administrator = value;
                    this.RaiseDataMemberChanged("Administrator");
                    this.OnAdministratorChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Budget' value.
        /// </summary>
        [DataMember()]
        public decimal Budget
        {
            get
            {
                return this._budget;
            }
            set
            {
                if ((this._budget != value))
                {
                    this.OnBudgetChanging(value);
                    this.RaiseDataMemberChanging("Budget");
                    this.ValidateProperty("Budget", value);
                    this._budget = value;
                    this.RaiseDataMemberChanged("Budget");
                    this.OnBudgetChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Courses' value.
        /// </summary>
        [Association("Department_Course", "DepartmentID", "DepartmentID")]
        [XmlIgnore()]
        public EntityCollection<Course> Courses
        {
            get
            {
                if ((this._courses == null))
                {
                    // The courses collection only holds courses whose DepartmentID equals this
                    // department's; adding one through it calls AttachCourses, which sets that
                    // course's Department and so its key.
                    this._courses = new EntityCollection<Course>(this, "Courses", this.FilterCourses, this.AttachCourses, this.DetachCourses);
                }
                return this._courses;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'DepartmentID' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int DepartmentID
        {
            get
            {
                return this._departmentID;
            }
            // Unlike other data members, this key setter raises only property-changed and
            // validates before the changing hook; after the initial value, validation rejects any
            // edit.
            set
            {
                if ((this._departmentID != value))
                {
                    this.OnDepartmentIDChanging(value);
                    this.ValidateProperty("DepartmentID", value);
                    this._departmentID = value;
                    this.RaisePropertyChanged("DepartmentID");
                    this.OnDepartmentIDChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Name' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.OnNameChanging(value);
                    this.RaiseDataMemberChanging("Name");
                    this.ValidateProperty("Name", value);
                    this._name = value;
                    this.RaiseDataMemberChanged("Name");
                    this.OnNameChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'StartDate' value.
        /// </summary>
        [DataMember()]
        public System.DateTime StartDate
        {
            get
            {
                return this._startDate;
            }
            set
            {
                if ((this._startDate != value))
                {
                    this.OnStartDateChanging(value);
                    this.RaiseDataMemberChanging("StartDate");
                    this.ValidateProperty("StartDate", value);
                    this._startDate = value;
                    this.RaiseDataMemberChanged("StartDate");
                    this.OnStartDateChanged();
                }
            }
        }
        #region Association Attachment
        
        private void AttachCourses(Course entity)
        {
            entity.Department = this;
        }
        
        /// <summary>
        /// A course detached from this department ends up with no department and DepartmentID 0.
        /// </summary>
        private void DetachCourses(Course entity)
        {
            entity.Department = null;
        }
        #endregion
        #region Association Filters
        
        private bool FilterCourses(Course entity)
        {
            return (entity.DepartmentID == this.DepartmentID);
        }
        #endregion
        
        /// <summary>
        /// Returns the key for this instance.
        /// </summary>
        /// <returns>An object that uniquely identifies this instance.</returns>
        public override object GetIdentity()
        {
            // Identity is the DepartmentID alone; courses point here by that same value.
            return this._departmentID;
        }
    }
    
    /// <summary>
    /// Represents an office assignment.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplicationSchool.Web")]
    public sealed partial class OfficeAssignment : Entity
    {
        
        private int _instructorID;
        
        private string _location;
        
        private EntityRef<Person> _person;
        
        private byte[] _timestamp;
        
        #region Extensibility Method Declarations
        /// <summary>
        /// This method is invoked from the constructor once initialization is complete and
        /// can be used for further object setup.
        /// </summary>
        partial void OnCreated();
        partial void OnInstructorIDChanging(int value);
        partial void OnInstructorIDChanged();
        partial void OnLocationChanging(string value);
        partial void OnLocationChanged();
        partial void OnPersonChanging(Person value);
        partial void OnPersonChanged();
        partial void OnTimestampChanging(byte[] value);
        partial void OnTimestampChanged();
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OfficeAssignment"/> class.
        /// </summary>
        public OfficeAssignment()
        {
            this.OnCreated();
        }
        
        /// <summary>
        /// Gets or sets the 'InstructorID' value.
        /// </summary>
        [DataMember()]
        [Key()]
        [RoundtripOriginal()]
        public int InstructorID
        {
            get
            {
                return this._instructorID;
            }
            set
            {
                // InstructorID is the key but, unlike the other keys, carries no Editable
                // attribute, so it can be changed after creation, including through the Person
                // setter.
                if ((this._instructorID != value))
                {
                    this.OnInstructorIDChanging(value);
                    this.RaiseDataMemberChanging("InstructorID");
                    this.ValidateProperty("InstructorID", value);
                    this._instructorID = value;
                    this.RaiseDataMemberChanged("InstructorID");
                    this.OnInstructorIDChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Location' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(50)]
        public string Location
        {
            get
            {
                return this._location;
            }
            set
            {
                if ((this._location != value))
                {
                    this.OnLocationChanging(value);
                    this.RaiseDataMemberChanging("Location");
                    this.ValidateProperty("Location", value);
                    this._location = value;
                    this.RaiseDataMemberChanged("Location");
                    this.OnLocationChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Person' value.
        /// </summary>
        [Association("Person_OfficeAssignment", "InstructorID", "PersonID", IsForeignKey=true)]
        [XmlIgnore()]
        public Person Person
        {
            get
            {
                if ((this._person == null))
                {
                    this._person = new EntityRef<Person>(this, "Person", this.FilterPerson);
                }
                return this._person.Entity;
            }
            // Setting Person keeps the one-to-one link in step on both sides and copies the
            // person's PersonID into InstructorID, which is this entity's key.
            set
            {
                Person oldValue = this.Person;
                if ((oldValue != value))
                {
                    this.ValidateProperty("Person", value);
                    this.OnPersonChanging(value);
                    if ((oldValue != null))
                    {
                        this._person.Entity = null;
                        // The old person's back reference is cleared after this side's reference
                        // is nulled, so its call back in here sees no change and stops.
                        oldValue.OfficeAssignment = null;
                    }
                    if ((value != null))
                    {
                        this.InstructorID = value.PersonID;
                    }
                    else
                    {
                        // Clearing the person sets the key to 0, so an assignment without a person
                        // has key 0.
                        this.InstructorID = default(int);
                    }
                    this._person.Entity = value;
                    if ((value != null))
                    {
                        // Pointing the person back here ends the two-way link; that person's
                        // setter calls this setter again, which now sees no change.
                        value.OfficeAssignment = this;
                    }
                    this.RaisePropertyChanged("Person");
                    this.OnPersonChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Timestamp' value.
        /// </summary>
        [DataMember()]
        [Required()]
        public byte[] Timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                // Byte arrays are compared by reference, so assigning a new array with the same
                // contents still counts as a change.
                if ((this._timestamp != value))
                {
                    this.OnTimestampChanging(value);
                    this.RaiseDataMemberChanging("Timestamp");
                    // Timestamp is required, so null fails validation here.
                    this.ValidateProperty("Timestamp", value);
                    this._timestamp = value;
                    this.RaiseDataMemberChanged("Timestamp");
                    this.OnTimestampChanged();
                }
            }
        }
        #region Association Filters
        
        private bool FilterPerson(Person entity)
        {
            // The person is matched by PersonID against InstructorID, so the key and the person
            // reference always agree.
            return (entity.PersonID == this.InstructorID);
        }
        #endregion
        
        /// <summary>
        /// Returns the key for this instance.
        /// </summary>
        /// <returns>An object that uniquely identifies this instance.</returns>
        public override object GetIdentity()
        {
            // Identity is InstructorID, which is both the key and the person's ID, so at most one
            // assignment per person is tracked.
            return this._instructorID;
        }
    }
}
