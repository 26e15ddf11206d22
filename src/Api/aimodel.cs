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
                //所有模式进行删除
                Db.Aimodels.Clear();
                string apiUrl = Apiconfig.baseurl + string.Format("aimodel/list?user={0}&pw={1}", Models.LoinUser.user, Models.LoinUser.pw);
                string postdata = string.Format("");
                var jsonStr = NetHelper.PostWebRequestApi(apiUrl, postdata);
                var model = JsonConvert.DeserializeObject<List<App.Models.Aimodel>>(jsonStr);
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
