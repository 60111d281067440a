/*
 * Three message kinds numbered from zero: Success 0, Warning 1, Error 2.
 */
using System.Windows.Forms;
using MultiLang;

namespace GalvaRel.SplashScreen
{
    public enum TypeOfMessage : int
    {
        Success = 0,
        Warning,
        Error
    };
}
