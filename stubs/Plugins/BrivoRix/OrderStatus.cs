// Stands in for the vendor's sign-in/billing SDK: the states of an order (same values as the game's
// ConstProp.S_* copies).
namespace BrivoRix.Unity3d {
	public class OrderStatus {
		public const int
			OS_SDK_CHECKING		= 1,
			OS_SDK_CHECK_OK		= 2,
			OS_SDK_CHECK_ERR	= 3;
	}
}
