/*
 * Holds the base address that every client API request is built from.
 */
namespace App.Api
{
    class Apiconfig
    {
        public static string baseurl = "https://manager.example/client/";
    }
}
