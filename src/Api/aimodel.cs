/*
 * Replaces the locally stored AI models with the list the API returns for the logged-in user,
 * swallowing every error so the caller gets no signal whether the refresh worked.
 */
using App.Db;
using App.Models;
using App.Tools;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace App.Api
{
    public class Aimodel
    { 

        public static void refresh()
        {
            try
            {
                string apiUrl = Apiconfig.baseurl + string.Format("aimodel/list?user={0}&pw={1}", System.Uri.EscapeDataString(Models.LoinUser.user ?? ""), System.Uri.EscapeDataString(Models.LoinUser.pw ?? ""));
                string postdata = "";
                var jsonStr = NetHelper.PostWebRequestApi(apiUrl, postdata);
                var model = JsonConvert.DeserializeObject<List<App.Models.Aimodel>>(jsonStr);
                // Cleared only once the new list is in hand, so a failed request keeps the old
                // models.
                //所有模式进行删除
                Db.Aimodels.Clear();
                // Each downloaded model is stored through its own insert method, passed itself as
                // the argument; an exception partway through is swallowed, leaving only the models
                // inserted before it.
                foreach (var item in model)
                {
                    item.insert(item);
                }
            }
            catch
            {
            }
        }
    }
}
