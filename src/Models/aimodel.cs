/*
 * Describes an AI model with its cost in points, and saves one to the aimodels table through SQL
 * built as text.
 */
namespace App.Models
{
    public class Aimodel
    {
        public int id;
        public string name;
        public int type_id;
        public int type;
        public int state;
        public string series;
        public int free_count;
        public int points;
        public string samples;
        public string namewithpoint
        {
            get
            {
                // For example, name "A" with points 5 gives "A(5积分/篇)".
                return name + "(" + this.points + "积分/篇)";
            }
        }
        public int insert(Aimodel aimodel)
        {
            // Every value comes from the aimodel argument, not from this instance, and the text
            // fields are quote-escaped by sqlEscape.
            App.Db.sqlite db = new Db.sqlite();
            string sql = string.Format("INSERT INTO \"main\".\"aimodels\" (\"name\", \"type_id\", \"type\", \"state\", \"series\", \"free_count\", \"points\",\"samples\") VALUES ('{0}', {1}, {2}, {3}, '{4}', {5}, {6},'{7}')", App.Tools.StrHelper.sqlEscape(aimodel.name), aimodel.type_id, aimodel.type, aimodel.state, App.Tools.StrHelper.sqlEscape(aimodel.series), aimodel.free_count, aimodel.points, App.Tools.StrHelper.sqlEscape(aimodel.samples));
            int lastid = db.insert(sql);
            return lastid;
        }
    }
}
