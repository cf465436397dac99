/*
 * Extends User with client_id and connection fields for JSON.
 */
using Newtonsoft.Json;

namespace GalbeNor.Model.User
{
    public class OperationUser : User
    {
        [JsonProperty(PropertyName = "client_id")]
        public string Client_ID { get; set; }
        
        [JsonProperty(PropertyName = "connection")]
        public string Connection { get; set; }

        public OperationUser()
        {
        }
        
        /// <summary>
        /// Copies only names, country, birth date, email and password; Id, status fields and round
        /// data keep their defaults.
        /// </summary>
        public OperationUser(User user)
        {
            FirstName = user.FirstName;
            LastName = user.LastName;
            Country = user.Country;
            BirthDate = user.BirthDate;
            Email = user.Email;
            Password = user.Password;
        }
    }
}
