-- The School database for PostgreSQL.
CREATE TABLE "Person" (
    "PersonID" serial PRIMARY KEY,
    "LastName" varchar(50) NOT NULL,
    "FirstName" varchar(50) NOT NULL,
    "HireDate" timestamp NULL,
    "EnrollmentDate" timestamp NULL
);

CREATE TABLE "Department" (
    "DepartmentID" integer PRIMARY KEY,
    "Name" varchar(50) NOT NULL,
    "Budget" numeric(19, 4) NOT NULL,
    "StartDate" timestamp NOT NULL,
    "Administrator" integer NULL
);

CREATE TABLE "Course" (
    "CourseID" integer PRIMARY KEY,
    "Title" varchar(100) NOT NULL,
    "Credits" integer NOT NULL,
    "DepartmentID" integer NOT NULL REFERENCES "Department"
);

CREATE TABLE "OnlineCourse" (
    "CourseID" integer PRIMARY KEY REFERENCES "Course",
    "URL" varchar(100) NOT NULL
);

CREATE TABLE "OnsiteCourse" (
    "CourseID" integer PRIMARY KEY REFERENCES "Course",
    "Location" varchar(50) NOT NULL,
    "Days" varchar(50) NOT NULL,
    "Time" timestamp NOT NULL
);

CREATE TABLE "OfficeAssignment" (
    "InstructorID" integer PRIMARY KEY REFERENCES "Person",
    "Location" varchar(50) NOT NULL,
    "Timestamp" bytea NOT NULL
);

CREATE TABLE "StudentGrade" (
    "EnrollmentID" serial PRIMARY KEY,
    "CourseID" integer NOT NULL REFERENCES "Course",
    "StudentID" integer NOT NULL REFERENCES "Person",
    "Grade" numeric(3, 2) NULL
);

INSERT INTO "Person" ("LastName", "FirstName", "HireDate", "EnrollmentDate") VALUES
    ('Abercrombie', 'Kim', '1995-03-11', NULL),
    ('Barzdukas', 'Gytis', NULL, '2005-09-01'),
    ('Justice', 'Peggy', NULL, '2001-09-01'),
    ('Fakhouri', 'Fadi', '2002-08-06', NULL),
    ('Alonso', 'Meredith', NULL, '2002-09-01');

INSERT INTO "Department" ("DepartmentID", "Name", "Budget", "StartDate", "Administrator") VALUES
    (1, 'Engineering', 350000, '2007-09-01', 1),
    (2, 'English', 120000, '2007-09-01', 4),
    (4, 'Economics', 200000, '2007-09-01', NULL);

INSERT INTO "Course" ("CourseID", "Title", "Credits", "DepartmentID") VALUES
    (1045, 'Calculus', 4, 1),
    (1050, 'Chemistry', 4, 1),
    (2021, 'Composition', 3, 2),
    (2030, 'Poetry', 2, 2),
    (4022, 'Microeconomics', 3, 4),
    (4041, 'Macroeconomics', 3, 4);

INSERT INTO "OnlineCourse" ("CourseID", "URL") VALUES
    (2030, 'http://www.fineartschool.net/Poetry'),
    (4022, 'http://www.fineartschool.net/Microeconomics');

INSERT INTO "OnsiteCourse" ("CourseID", "Location", "Days", "Time") VALUES
    (1045, '121 Smith', 'MWHF', '1900-01-01 15:30'),
    (1050, '123 Smith', 'MTWH', '1900-01-01 11:30');

INSERT INTO "OfficeAssignment" ("InstructorID", "Location", "Timestamp") VALUES
    (1, '17 Smith', '\x01'),
    (4, '29 Adams', '\x02');

INSERT INTO "StudentGrade" ("CourseID", "StudentID", "Grade") VALUES
    (1045, 2, 3.50),
    (1050, 2, 4.00),
    (1045, 3, 3.00),
    (2021, 5, NULL);
