/*
 * Bundles an Id, a username, a question identifier and the answer text, all as unvalidated
 * strings.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class CheckSecurityAnswerRequest
    {
        public string Id { get; set; }

        public string Username { get; set; }

        public string QuestionId { get; set; }

        public string Answer { get; set; }
    }
}
