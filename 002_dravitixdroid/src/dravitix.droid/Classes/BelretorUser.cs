/*
 * Plain data holder for a user's country, email, mobile number and id.
 */
namespace DraviTix.Droid
{
	class BelretorUser
	{
		public string Country { get; set; }
		public string Email { get; set; }
		public string Mobile { get; set; }
		public string Id { get; set; }
	}
}
