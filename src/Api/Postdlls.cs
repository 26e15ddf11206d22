/*
 * Asks the API for the post DLL list with the logged-in user's credentials URL-escaped in the
 * query string and an empty body, and returns the parsed Root, or an empty Root on any failure.
 */
using static App.Api.ApiModels.PostDll;
using App.Models;
using App.Tools;
using Newtonsoft.Json;

namespace App.Api
{
    class Postdlls
    {
        public static Root GetPostdlls()
        {
            try
            {
                string apiUrl = Apiconfig.baseurl + string.Format("postdll/list?user={0}&pw={1}", System.Uri.EscapeDataString(App.Models.LoinUser.user ?? ""), System.Uri.EscapeDataString(App.Models.LoinUser.pw ?? ""));
                string postdata = "";
                var jsonStr = NetHelper.PostWebRequestApi(apiUrl, postdata);
                var model = JsonConvert.DeserializeObject<Root>(jsonStr);
                // Code 0 is the only success; a nonzero code, a null reply (reading code on it
                // throws) or any other thrown error all give a fresh empty Root, so callers cannot
                // tell a failure from an empty list.
                if (model.code == 0)
                {
                    return model;
                }
                else
                {
                    return new Root();
                }
            }
            catch
            {
                return new Root();
            } 
        }
    }
}
