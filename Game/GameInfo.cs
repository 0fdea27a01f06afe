/*
 * Holds app-wide constants as static readonly fields, read directly without creating an instance.
 */
using UnityEngine;

public class GameInfo {
	public static readonly Mobage.ServerEnvironment kMobageServerEnvironment;

	public static readonly int kClientVersion = 240;//2.4

	public static readonly string kTwitterUrl = "http://weibo.com/quatanex";
	public static readonly string kFacebookUrl = "http://www.facebook.com/exampleapp";
	public static readonly string kAppId = "YOUR_APP_ID";

		/// <summary>
		/// Written as a literal rather than built from kAppId, so changing kAppId leaves it
		/// unchanged.
		/// </summary>
		public static readonly string kAppStoreUrl = "http://itunes.apple.com/app/idYOUR_APP_ID";
}
