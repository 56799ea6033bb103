/*
 * Platform and view-state enumerations plus a callback delegate that takes and returns nothing.
 */
namespace galrerel
{
	public enum Platform
	{
		/// <summary>
		/// The trailing comments give each member's implicit value, counting from 0.
		/// </summary>
		UNKNOWN,// = 0
		ANDROID,// = 1
		IOS,// = 2
		WINDOWS_PHONE_8,// = 3
		WINDOWS_RT,// = 4
		LINUX,//5
		PS4,//6
		XBOX_ONE,//7
		EDITOR,//8
		ALL,//9
	};
	
	public enum ViewState
	{
		VIEWSTATE_FULLSCREEN,// = 0
		VIEWSTATE_FILLED,// = 1
		VIEWSTATE_SNAPPED// = 2
	};
	
	public delegate void initializerFunc();
}
