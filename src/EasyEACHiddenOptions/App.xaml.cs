using System.Windows;


namespace EasyEACHiddenOptions
{
    public partial class App : Application
    {
    }
}
