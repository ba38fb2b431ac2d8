using System.Windows;

namespace IxnoRia
{
    public partial class App : Application
    {
    }
}
