/*
 * Window message ids: WM_COPYDATA plus private ids offset from the 0x400 user range.
 */
namespace VideoPlayer
{
	internal class Message
	{
		public const int WM_COPYDATA   = 0x4A;
		public const int USER          = 0x400;
		public const int WM_TEST       = USER + 101;
		public const int WM_OPENFILE   = USER + 102;
	}
}
