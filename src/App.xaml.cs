using System.Windows;
namespace GetActivities {   
    public partial class App : Application {
} }
