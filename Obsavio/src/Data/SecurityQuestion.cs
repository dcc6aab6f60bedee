/*
 * Pairs a question with its answer in read-only fields set once at construction. The fields are
 * reachable only through data-contract serialization, under the names question and answer.
 */
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "SecurityQuestion")]
    class SecurityQuestion
    {
        [DataMember(Name = "question")]
        private readonly string question;
        [DataMember(Name = "answer")]
        private readonly string answer;
        internal SecurityQuestion(string question, string answer)
        {
            this.question = question;
            this.answer = answer;
        }
    }
}
