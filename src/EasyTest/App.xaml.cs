using System.Windows;


namespace EasyTest
{
    public partial class App : Application
    {
    }
}
