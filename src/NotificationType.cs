/// <summary>
/// Holds the string names of notifications sent through the PureMVC facade. Mediators list these
/// names in ListNotificationInterests and switch on them in HandleNotification.
/// </summary>
public class NotificationType
{
	public const string NETWORK_RECEIVE_MESSAGE = "NETWORK_RECEIVE_MESSAGE";
	public const string NETWORK_MESSAGE = "NETWORK_MESSAGE";
	public const string NETWORK_CONNECT = "NETWORK_CONNECT";
	public const string NETWORK_DISCONNECT = "NETWORK_DISCONNECT";
	public const string NETWORK_CLOSE = "NETWORK_CLOSE";

	/// <summary>
	/// The constant name and its string value differ here and for APPLICATION_INITIALIZED and
	/// APPLICATION_EXIT, so match on the constant, not the literal text.
	/// </summary>
	public const string VIEW_CREATE = "CREATE_VIEW";
	public const string VIEW_SHOW = "VIEW_SHOW";
	public const string VIEW_HIDE = "VIEW_HIDE";
	public const string VIEW_DESTROY = "VIEW_DESTROY";

	public const string APPLICATION_INITIALIZED = "APP_INITIALIZED";
	public const string APPLICATION_EXIT = "APPEXIT";
	public const string LOGOUT = "LOGOUT";
	public const string LOAD_ASSETBUNDLE = "LOAD_ASSETBUNDLE";
	public const string PROXY_IS_DONE = "PROXY_IS_DONE";

	public const string LOGIN_LOGIN_BUTTON = "LOGIN_LOGIN_BUTTON";
	public const string LOGIN_REGISTER_BUTTON = "LOGIN_REGISTER_BUTTON";
	public const string LOGIN_SERVER_LIST_BUTTON = "LOGIN_SERVER_LIST_BUTTON";
}
