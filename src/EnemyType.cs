/// <summary>
/// Enemy kinds by protective gear: none, helmet only, or helmet and jacket.
/// </summary>
public enum EnemyType {
	NoHelemtNoJacket,
	WithHelmetNoJacket,
	WithHelmetWithJacket
}
