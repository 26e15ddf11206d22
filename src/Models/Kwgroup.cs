/*
 * Plain record of a keyword group, holding only an id and a name.
 */
namespace App.Models
{
    public class Kwgroup
    {
        public int id;
        public string name;
    }
}
