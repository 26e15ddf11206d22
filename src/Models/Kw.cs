/*
 * Plain record of one keyword, holding its group id, text and a status number.
 */
namespace App.Models
{
    public class Kw
    {
        public int id;
        public int kwgroup_id;
        public string name;
        public int status;
    }
}
