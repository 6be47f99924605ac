/// <summary>
/// The way a train takes a curve piece.
/// </summary>
public enum DriveType {
	fl, fr, rl, rr, RR, none
}
