/// <summary>
/// Purchase outcomes have explicit values 0, 1 and 2, so their numbers stay fixed even if the
/// members are reordered.
/// </summary>
public enum PurchaseState {
	Purchased = 0,
	Canceled = 1,
	Refunded = 2
}
