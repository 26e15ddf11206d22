/*
 * Posts the app version to the API's update endpoint with the logged-in user's credentials and
 * returns the version string from the reply, or an empty string when no answer can be read.
 */
using App.Models;
using App.Tools;
using Newtonsoft.Json;

namespace App.Api
{
    class Update
    {
        public static string Isneedupdate(string ver)
        {
            try
            {

                string apiUrl = Apiconfig.baseurl + string.Format("update/ver?user={0}&pw={1}", System.Uri.EscapeDataString(App.Models.LoinUser.user ?? ""), System.Uri.EscapeDataString(App.Models.LoinUser.pw ?? ""));
                string postdata = string.Format("appver={0}", ver);
                var jsonStr = NetHelper.PostWebRequestApi(apiUrl, postdata); 
                var data = JsonConvert.DeserializeObject<dynamic>(jsonStr);
                // Any code value, nonzero included, counts as an answer; only a reply without code
                // returns empty, and a reply lacking ver throws on ToString and is caught into an
                // empty string as well.
                if (data.code != null)
                {
                    return data.ver.ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
    }
}
