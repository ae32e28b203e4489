// Stand-in for the error object of VO's SQL classes: what ShowError reads of it.
namespace Vulcan.VO
{
    public class SQLErrorInfo
    {
        public string ErrorMessage { get; set; }
        public string SQLState { get; set; }
    }
}
