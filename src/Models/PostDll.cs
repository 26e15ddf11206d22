/*
 * Plain data holder of three public strings with no behavior.
 */
using Newtonsoft.Json;

namespace App.Models
{
   public class PostDll
    {
       public string name; 
       public string intro; 
       public string path; 
    }
}
