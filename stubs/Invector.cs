// Stand-in for the character controller package (Invector.CharacterController): a character's health and
// its one death, and the motor's running speed.
namespace Invector.CharacterController
{
	public class vCharacter : UnityEngine.MonoBehaviour
	{
		float health = 100;
		bool dead;

		/// <summary>Raised once, when health reaches 0; the scene wires it.</summary>
		public event System.Action onDead;

		public float currentHealth
		{
			get { return health; }
			set
			{
				health = value;
				if (health <= 0 && !dead)
				{
					dead = true;
					onDead?.Invoke();
				}
			}
		}
	}

	public class vThirdPersonMotor : vCharacter
	{
		public float freeRunningSpeed;
	}
}
