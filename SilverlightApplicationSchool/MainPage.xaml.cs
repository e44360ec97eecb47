/*
 * Builds the main page: creates a domain context, starts an asynchronous department load, and
 * binds the list box to the department set, which fills as results arrive.
 */
using System.Windows;
using System.Windows.Controls;


using SilverlightApplicationSchool.Web;

namespace SilverlightApplicationSchool
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            DomainServiceSchool dss = new DomainServiceSchool();
            
            dss.Load(dss.GetDepartmentsQuery());
            lb1.ItemsSource = dss.Departments;
            
        }
    }
}
