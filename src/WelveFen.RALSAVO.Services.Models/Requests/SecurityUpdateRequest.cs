/*
 * Holds an Id, contact details and two question-answer pairs as separate strings; each question
 * matches its answer only by the shared numeric suffix.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class SecurityUpdateRequest
    {
        public string Id { get; set; }

        public string EmailAddress { get; set; }

        public string ContactNumber { get; set; }

        public string SecurityQuestion1 { get; set; }

        public string Answer1 { get; set; }

        public string SecurityQuestion2 { get; set; }

        public string Answer2 { get; set; }
    }
}
