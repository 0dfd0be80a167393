/*
 * Plain data holder for a request-token result: the token and its secret.
 */
namespace Twitter
{
	public class RequestTokenResponse
	{
		public string Token { get; set; }
		public string TokenSecret { get; set; }
	}
}
