/*
 * Declares a class with one public method that does nothing when called.
 */
namespace PeldeLin.Labguard.Installer
{
    class Test
    {



        public void ReinsertPourBD()
        {

           
        }
    }
}
