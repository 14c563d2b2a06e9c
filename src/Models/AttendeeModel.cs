/*
 * Holds one guest's reply as ten settable string properties: names, email, menu, a companion's
 * names and three bus fields, with no defaults or validation.
 */
namespace rentedor.Models
{
    public class AttendeeModel
    {
        public string AttendeeID { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string SpecialMenu { get; set; }
        public string NameAcompanante { get; set; }
        public string LastNameAcompanante { get; set; }
        public string BusHotelesAIglesia { get; set; }
        public string BusCampanarioMedellin { get; set; }
        public string BusVuelta { get; set; }
    }
}
