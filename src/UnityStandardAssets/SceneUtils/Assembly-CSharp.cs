/// <summary>
/// Runs a wave-survival loop as a set of Unity components. A spawner instantiates enemies on a
/// timer at random spawn points. Each enemy walks the nav mesh toward the player or the front door,
/// and on contact it subtracts from the static PlayerHealth.Health or HouseHealth.Health, then
/// fades out and is destroyed. faceControl and EnergyDisplay read PlayerHealth.Health every frame
/// to show it as a face texture and as text, and EnergyDisplay.Start resets it to 100. The other
/// classes are scene helpers: camera cycling, level reload, click-to-place targets, camera-facing
/// billboards, and a loader that hides the PauseMenu before switching scenes.
/// </summary>
public class faceControl : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture face1;

	public UnityEngine.Texture face2;

	public UnityEngine.Texture face3;

	public UnityEngine.Texture face4;

	private UnityEngine.UI.RawImage face;

	private void Start()
	{
		face = GetComponent<UnityEngine.UI.RawImage>();
	}

	private void Update()
	{
		// Bands are tested from the lowest up, so the first match wins: 0 or below shows face4,
		// above 0 up to 33 face3, up to 66 face2, up to 100 face1. Health above 100 matches no
		// band and leaves the previous texture in place.
		if (PlayerHealth.Health <= 0)
		{
			face.texture = face4;
		}
		else if (PlayerHealth.Health <= 33)
		{
			face.texture = face3;
		}
		else if (PlayerHealth.Health <= 66)
		{
			face.texture = face2;
		}
		else if (PlayerHealth.Health <= 100)
		{
			face.texture = face1;
		}
	}
}
public class MenuSceneLoader : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject menuUI;

	private UnityEngine.GameObject m_Go;

	/// <summary>
	/// Creates one copy of menuUI for this loader and keeps the reference in m_Go.
	/// </summary>
	private void Awake()
	{
		if (m_Go == null)
		{
			m_Go = UnityEngine.Object.Instantiate(menuUI);
		}
	}
}
public class SceneAndURLLoader : UnityEngine.MonoBehaviour
{
	private PauseMenu m_PauseMenu;

	/// <summary>
	/// GetComponentInChildren searches this object and its children. SceneLoad relies on the
	/// result, so a PauseMenu must exist there.
	/// </summary>
	private void Awake()
	{
		m_PauseMenu = GetComponentInChildren<PauseMenu>();
	}

	public void SceneLoad(string sceneName)
	{
		// If no PauseMenu was found in Awake, this call throws and the scene is never loaded.
		m_PauseMenu.MenuOff();
		UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
	}

	public void LoadURL(string url)
	{
		UnityEngine.Application.OpenURL(url);
	}
}
/// <summary>
/// Cycles through objects so that one is active at a time, and shows that object's name in text.
/// m_CurrentActiveObject starts at 0, so OnEnable labels the first entry, but active states are
/// only changed by NextCamera.
/// </summary>
public class CameraSwitch : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] objects;

	public UnityEngine.UI.Text text;

	private int m_CurrentActiveObject;

	private void OnEnable()
	{
		text.text = objects[m_CurrentActiveObject].name;
	}

	public void NextCamera()
	{
		// Wraps to 0 after the last index: with 3 objects the sequence is 0, 1, 2, 0.
		int nextObject = ((m_CurrentActiveObject + 1 < objects.Length) ? (m_CurrentActiveObject + 1) : 0);
		for (int i = 0; i < objects.Length; i++)
		{
			// Every entry is set, not just the old and new ones, so objects that started active in
			// the scene are switched off on the first call.
			objects[i].SetActive(i == nextObject);
		}
		m_CurrentActiveObject = nextObject;
		text.text = objects[m_CurrentActiveObject].name;
	}
}
public class LevelReset : UnityEngine.MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler, UnityEngine.EventSystems.IEventSystemHandler
{
	public void OnPointerClick(UnityEngine.EventSystems.PointerEventData data)
	{
		// Reloads, by name, the scene at index 0 of the currently loaded scenes, which restarts
		// the level when only one scene is loaded.
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name);
	}

	private void Update()
	{
	}
}
namespace UnityStandardAssets.SceneUtils
{
	/// <summary>
	/// On a left click, casts a ray from the main camera through the cursor and moves this object
	/// to the point it hits.
	/// </summary>
	public class PlaceTargetWithMouse : UnityEngine.MonoBehaviour
	{
		public UnityEngine.GameObject setTargetOn;

		public float surfaceOffset = 1.5f;

		private void Update()
		{
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
				if (UnityEngine.Physics.Raycast(ray, out var hitInfo))
				{
					// Offsetting along the hit normal rather than world up keeps the object off
					// walls and slopes as well as floors. For example, a hit at (0,0,0) with
					// normal (0,1,0) places it at (0,1.5,0) with the default offset.
					base.transform.position = hitInfo.point + hitInfo.normal * surfaceOffset;
					if (setTargetOn != null)
					{
						// SendMessage calls a SetTarget method on any component of setTargetOn,
						// passing this transform. By default Unity logs an error if no component
						// receives it.
						setTargetOn.SendMessage("SetTarget", base.transform);
					}
				}
			}
		}
	}
}
/// <summary>
/// Turns this object each frame to match the camera's orientation, so a flat sprite stays parallel
/// to the view plane instead of pointing at the camera's position.
/// </summary>
public class Billboard : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera m_Camera;

	private void Awake()
	{
		// Replaces any camera assigned in the Inspector with Camera.main.
		m_Camera = UnityEngine.Camera.main;
	}

	/// <summary>
	/// LateUpdate runs after every Update, so camera movement made in Update this frame is already
	/// applied.
	/// </summary>
	private void LateUpdate()
	{
		base.transform.LookAt(base.transform.position + m_Camera.transform.rotation * UnityEngine.Vector3.forward, m_Camera.transform.rotation * UnityEngine.Vector3.up);
	}
}
/// <summary>
/// Moves an enemy along the nav mesh, deals its damage on contact, then fades its billboard to
/// transparent and destroys itself. Die is the shared exit: it stops movement and collisions and
/// sets fading, after which Update runs only the fade.
/// </summary>
public class Enemy : UnityEngine.MonoBehaviour
{
	[UnityEngine.Header("Other Settings")]
	public UnityEngine.GameObject billboard;

	public bool boss;

	public bool animal;

	[UnityEngine.Header("Balance Settings")]
	public int minHealth = 1;

	public int maxHealth = 2;

	public int minOldManDamage = 1;

	public int maxOldManDamage = 3;

	private float timeToFade = 1f;

	public AK.Wwise.Event enemyDeathSound = new AK.Wwise.Event();

	public AK.Wwise.Event enemyDeathSound_2 = new AK.Wwise.Event();

	public float footstepRate = 0.3f;

	public AK.Wwise.Event footstepSound = new AK.Wwise.Event();

	private UnityEngine.Transform doorPosition;

	private UnityEngine.Transform playerPosition;

	private UnityEngine.Transform targetPosition;

	private UnityEngine.AI.NavMeshAgent nav;

	private int startingHealth;

	private int currentHealth;

	private bool fading;

	private float fadeTime;

	private UnityEngine.Color alphaColour;

	private UnityEngine.Color fullColour;

	private float walkCount;

	private void Awake()
	{
		doorPosition = UnityEngine.GameObject.FindGameObjectWithTag("FrontDoor").transform;
		playerPosition = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
		nav = GetComponent<UnityEngine.AI.NavMeshAgent>();
		// Int Random.Range excludes its upper bound, and the +1 makes maxHealth reachable: with
		// min 1 and max 2 the result is 1 or 2.
		startingHealth = UnityEngine.Random.Range(minHealth, maxHealth + 1);
		currentHealth = startingHealth;
		// Both colours start as the material colour and only alpha differs, so the fade keeps the
		// tint while becoming transparent.
		fullColour = billboard.GetComponent<UnityEngine.Renderer>().material.color;
		alphaColour = billboard.GetComponent<UnityEngine.Renderer>().material.color;
		alphaColour.a = 0f;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (currentHealth > 0 && !fading)
		{
			// The player is found by tag again every frame, so a replaced player object is still
			// followed.
			playerPosition = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
			float distanceToPlayer = UnityEngine.Vector3.Distance(base.transform.position, playerPosition.position);
			float distanceToDoor = UnityEngine.Vector3.Distance(base.transform.position, doorPosition.position);
			// Animals always chase the player, even when boss is set. Other non-boss enemies chase
			// the player only when the player is closer than the door. Bosses otherwise head for
			// the door.
			if ((distanceToDoor > distanceToPlayer && !boss) || animal)
			{
				targetPosition = playerPosition;
			}
			else
			{
				targetPosition = doorPosition;
			}
			nav.SetDestination(targetPosition.position);
			// A footstep posts once footstepRate seconds have built up. The timer resets to 0, so
			// any overshoot is dropped: at a 0.3 s rate, a frame that reaches 0.32 restarts the
			// count from 0.
			walkCount += UnityEngine.Time.deltaTime;
			if (walkCount >= footstepRate)
			{
				footstepSound.Post(base.gameObject);
				walkCount = 0f;
			}
		}
		else
		{
			// Dead or fading enemies have their agent disabled here on every frame, as well as in
			// Die.
			nav.enabled = false;
		}
		if (fading)
		{
			fadeTime += UnityEngine.Time.deltaTime;
			// Lerp clamps its factor to 0..1, so alpha reaches 0 after one second. With the
			// default timeToFade of 1, the object is destroyed at that same moment.
			billboard.GetComponent<UnityEngine.Renderer>().material.color = UnityEngine.Color.Lerp(fullColour, alphaColour, fadeTime);
			if (fadeTime >= timeToFade)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	private void OnCollisionEnter(UnityEngine.Collision collision)
	{
		if (collision.gameObject.tag == "projectile")
		{
			// Damage can take health below zero. Die then disables the collider, so no further
			// collision events arrive.
			currentHealth -= collision.gameObject.GetComponent<Projectile>().GetDamage();
			if (currentHealth <= 0)
			{
				Die();
			}
		}
		// Only a living enemy hurts the player. The damage is a random int from minOldManDamage to
		// maxOldManDamage inclusive, and the enemy dies on that contact.
		if (collision.gameObject.tag == "Player" && currentHealth > 0)
		{
			PlayerHealth.Health -= UnityEngine.Random.Range(minOldManDamage, maxOldManDamage + 1);
			Die();
		}
	}

	private void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.tag == "FrontDoor" && currentHealth > 0)
		{
			// The house loses the enemy's remaining health, so wounded enemies do less damage: an
			// enemy that started at 2 and was hit for 1 removes 1.
			HouseHealth.Health -= currentHealth;
			Die();
		}
	}

	private void Die()
	{
		// Disabling the collider stops further collision and trigger events. Together with fading,
		// this makes Update skip movement and run only the fade.
		nav.enabled = false;
		GetComponent<UnityEngine.Collider>().enabled = false;
		fading = true;
		enemyDeathSound.Post(base.gameObject);
		enemyDeathSound_2.Post(base.gameObject);
	}
}
/// <summary>
/// Spawns one enemy each time spawnTime seconds have built up. The roster grows as day, a count of
/// seconds, passes multiples of dayLength. Bands are tested in ascending order and each one
/// returns, so the first match decides. Before the 100 × dayLength mark, bosses appear once each in
/// short windows.
/// </summary>
public class EnemySpawner : UnityEngine.MonoBehaviour
{
	public float spawnTime = 2f;

	public float dayLength = 15f;

	public UnityEngine.GameObject scoutPrefab;

	public UnityEngine.GameObject postmanPrefab;

	public UnityEngine.GameObject neighbourPrefab;

	public UnityEngine.GameObject siblingsPrefab;

	public UnityEngine.GameObject priestPrefab;

	public UnityEngine.GameObject copPrefab;

	public UnityEngine.GameObject soldierPrefab;

	public UnityEngine.GameObject thanouxsPrefab;

	public UnityEngine.GameObject bossScoutPrefab;

	public UnityEngine.GameObject bossNeighbourPrefab;

	public UnityEngine.GameObject bossPriestPrefab;

	public UnityEngine.GameObject bossCopPrefab;

	public UnityEngine.GameObject bossSoldierPrefab;

	public UnityEngine.GameObject ratPrefab;

	public UnityEngine.GameObject catPrefab;

	public UnityEngine.GameObject dogPrefab;

	public UnityEngine.GameObject SpawnPos1;

	public UnityEngine.GameObject SpawnPos2;

	public UnityEngine.GameObject SpawnPos3;

	public UnityEngine.GameObject SpawnPos4;

	public UnityEngine.GameObject SpawnPos5;

	public UnityEngine.GameObject BossSpawnPos;

	public float day;

	private float nextSpawn;

	private bool bossSpawned1;

	private bool bossSpawned2;

	private bool bossSpawned3;

	private bool bossSpawned4;

	private bool bossSpawned5;

	private void Start()
	{
	}

	private void Update()
	{
		day += UnityEngine.Time.deltaTime;
		nextSpawn += UnityEngine.Time.deltaTime;
		// The accumulator resets to 0 rather than subtracting spawnTime. At most one enemy spawns
		// per frame, and the real interval runs slightly longer than spawnTime.
		if (nextSpawn > spawnTime)
		{
			nextSpawn = 0f;
			spawnEnemy();
		}
	}

	/// <summary>
	/// Int Random.Range gives 0, 1 or 2, so exactly one of rat, cat or dog spawns, each with equal
	/// chance.
	/// </summary>
	private void spawnAnimal()
	{
		int roll = UnityEngine.Random.Range(0, 3);
		if (roll == 0)
		{
			UnityEngine.Object.Instantiate(ratPrefab, randomSpawnLocation());
		}
		if (roll == 1)
		{
			UnityEngine.Object.Instantiate(catPrefab, randomSpawnLocation());
		}
		if (roll == 2)
		{
			UnityEngine.Object.Instantiate(dogPrefab, randomSpawnLocation());
		}
	}

	private void spawnEnemy()
	{
		// With the default dayLength of 15, this band covers the first 75 seconds. Each spawn is
		// an animal or a scout, at even odds.
		if (day < 5f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				spawnAnimal();
			}
			if (roll == 1)
			{
				UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
			}
			return;
		}
		if (day < 10f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				// The nested rolls give animal, scout, neighbour and postman each a 1/4 chance in
				// this band.
				int pick = UnityEngine.Random.Range(0, 2);
				if (pick == 0)
				{
					spawnAnimal();
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
				}
			}
			if (roll == 1)
			{
				int pick = UnityEngine.Random.Range(0, 2);
				if (pick == 0)
				{
					UnityEngine.Object.Instantiate(neighbourPrefab, randomSpawnLocation());
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(postmanPrefab, randomSpawnLocation());
				}
			}
			return;
		}
		// Each boss window lasts one dayLength. The first spawn tick inside it places the boss
		// instead of a regular enemy and sets the flag, so later ticks fall through to the next
		// band. If no tick lands in the window, that boss never spawns.
		if (day >= 10f * dayLength && day < 11f * dayLength && !bossSpawned1)
		{
			// This Instantiate overload parents the new object to BossSpawnPos's transform.
			UnityEngine.Object.Instantiate(bossScoutPrefab, BossSpawnPos.transform);
			bossSpawned1 = true;
			return;
		}
		// Half of these spawns are siblings. The other half is split four ways, so scout,
		// neighbour, postman and animal each get 1/8.
		if (day < 15f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				int pick = UnityEngine.Random.Range(0, 4);
				if (pick == 0)
				{
					UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(neighbourPrefab, randomSpawnLocation());
				}
				if (pick == 2)
				{
					UnityEngine.Object.Instantiate(postmanPrefab, randomSpawnLocation());
				}
				if (pick == 3)
				{
					spawnAnimal();
				}
			}
			if (roll == 1)
			{
				UnityEngine.Object.Instantiate(siblingsPrefab, randomSpawnLocation());
			}
			return;
		}
		if (day < 20f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				int pick = UnityEngine.Random.Range(0, 5);
				if (pick == 0)
				{
					UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(neighbourPrefab, randomSpawnLocation());
				}
				if (pick == 2)
				{
					UnityEngine.Object.Instantiate(postmanPrefab, randomSpawnLocation());
				}
				if (pick == 3)
				{
					UnityEngine.Object.Instantiate(siblingsPrefab, randomSpawnLocation());
				}
				if (pick == 4)
				{
					spawnAnimal();
				}
			}
			if (roll == 1)
			{
				UnityEngine.Object.Instantiate(priestPrefab, randomSpawnLocation());
			}
			return;
		}
		if (day >= 20f * dayLength && day < 21f * dayLength && !bossSpawned2)
		{
			UnityEngine.Object.Instantiate(bossNeighbourPrefab, BossSpawnPos.transform);
			bossSpawned2 = true;
			return;
		}
		// This band follows the same pattern as the others: the newest type, cop, takes half, and
		// the other half is spread evenly over scout, neighbour, postman, siblings, priest and
		// animal at 1/12 each.
		if (day < 30f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				int pick = UnityEngine.Random.Range(0, 6);
				if (pick == 0)
				{
					UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(neighbourPrefab, randomSpawnLocation());
				}
				if (pick == 2)
				{
					UnityEngine.Object.Instantiate(postmanPrefab, randomSpawnLocation());
				}
				if (pick == 3)
				{
					UnityEngine.Object.Instantiate(siblingsPrefab, randomSpawnLocation());
				}
				if (pick == 4)
				{
					UnityEngine.Object.Instantiate(priestPrefab, randomSpawnLocation());
				}
				if (pick == 5)
				{
					spawnAnimal();
				}
			}
			if (roll == 1)
			{
				UnityEngine.Object.Instantiate(copPrefab, randomSpawnLocation());
			}
			return;
		}
		if (day >= 30f * dayLength && day < 31f * dayLength && !bossSpawned3)
		{
			UnityEngine.Object.Instantiate(bossPriestPrefab, BossSpawnPos.transform);
			bossSpawned3 = true;
			return;
		}
		if (day < 40f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				int pick = UnityEngine.Random.Range(0, 7);
				if (pick == 0)
				{
					UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(neighbourPrefab, randomSpawnLocation());
				}
				if (pick == 2)
				{
					UnityEngine.Object.Instantiate(postmanPrefab, randomSpawnLocation());
				}
				if (pick == 3)
				{
					UnityEngine.Object.Instantiate(siblingsPrefab, randomSpawnLocation());
				}
				if (pick == 4)
				{
					UnityEngine.Object.Instantiate(priestPrefab, randomSpawnLocation());
				}
				if (pick == 5)
				{
					UnityEngine.Object.Instantiate(copPrefab, randomSpawnLocation());
				}
				if (pick == 6)
				{
					spawnAnimal();
				}
			}
			if (roll == 1)
			{
				UnityEngine.Object.Instantiate(soldierPrefab, randomSpawnLocation());
			}
			return;
		}
		if (day >= 40f * dayLength && day < 41f * dayLength && !bossSpawned4)
		{
			UnityEngine.Object.Instantiate(bossCopPrefab, BossSpawnPos.transform);
			bossSpawned4 = true;
			return;
		}
		// Uses the same roster and odds as the previous band; only the boss window between them
		// differs.
		if (day < 50f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				int pick = UnityEngine.Random.Range(0, 7);
				if (pick == 0)
				{
					UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(neighbourPrefab, randomSpawnLocation());
				}
				if (pick == 2)
				{
					UnityEngine.Object.Instantiate(postmanPrefab, randomSpawnLocation());
				}
				if (pick == 3)
				{
					UnityEngine.Object.Instantiate(siblingsPrefab, randomSpawnLocation());
				}
				if (pick == 4)
				{
					UnityEngine.Object.Instantiate(priestPrefab, randomSpawnLocation());
				}
				if (pick == 5)
				{
					UnityEngine.Object.Instantiate(copPrefab, randomSpawnLocation());
				}
				if (pick == 6)
				{
					spawnAnimal();
				}
			}
			if (roll == 1)
			{
				UnityEngine.Object.Instantiate(soldierPrefab, randomSpawnLocation());
			}
			return;
		}
		if (day >= 50f * dayLength && day < 51f * dayLength && !bossSpawned5)
		{
			UnityEngine.Object.Instantiate(bossSoldierPrefab, BossSpawnPos.transform);
			bossSpawned5 = true;
			return;
		}
		// Before 100 × dayLength the mix is unchanged. From that point on, every spawn is a
		// thanouxsPrefab.
		if (day < 100f * dayLength)
		{
			int roll = UnityEngine.Random.Range(0, 2);
			if (roll == 0)
			{
				int pick = UnityEngine.Random.Range(0, 7);
				if (pick == 0)
				{
					UnityEngine.Object.Instantiate(scoutPrefab, randomSpawnLocation());
				}
				if (pick == 1)
				{
					UnityEngine.Object.Instantiate(neighbourPrefab, randomSpawnLocation());
				}
				if (pick == 2)
				{
					UnityEngine.Object.Instantiate(postmanPrefab, randomSpawnLocation());
				}
				if (pick == 3)
				{
					UnityEngine.Object.Instantiate(siblingsPrefab, randomSpawnLocation());
				}
				if (pick == 4)
				{
					UnityEngine.Object.Instantiate(priestPrefab, randomSpawnLocation());
				}
				if (pick == 5)
				{
					UnityEngine.Object.Instantiate(copPrefab, randomSpawnLocation());
				}
				if (pick == 6)
				{
					spawnAnimal();
				}
			}
			if (roll == 1)
			{
				UnityEngine.Object.Instantiate(soldierPrefab, randomSpawnLocation());
			}
		}
		else
		{
			UnityEngine.Object.Instantiate(thanouxsPrefab, randomSpawnLocation());
		}
	}

	/// <summary>
	/// Returns one of the five spawn point transforms, each with equal chance. Callers pass it to
	/// Instantiate, which parents the enemy to that transform.
	/// </summary>
	private UnityEngine.Transform randomSpawnLocation()
	{
		// The upper bound is exclusive, so spawnPoint is 1 to 5 and the fallback below is not
		// reached.
		int spawnPoint = UnityEngine.Random.Range(1, 6);
		if (spawnPoint == 1)
		{
			return SpawnPos1.transform;
		}
		if (spawnPoint == 2)
		{
			return SpawnPos2.transform;
		}
		if (spawnPoint == 3)
		{
			return SpawnPos3.transform;
		}
		if (spawnPoint == 4)
		{
			return SpawnPos4.transform;
		}
		if (spawnPoint == 5)
		{
			return SpawnPos5.transform;
		}
		UnityEngine.Debug.Log("spawn location incorrect");
		return base.transform;
	}
}
/// <summary>
/// Shows PlayerHealth.Health as text every frame. Start also resets the shared health to 100, so
/// health restarts whenever this component starts.
/// </summary>
public class EnergyDisplay : UnityEngine.MonoBehaviour
{
	private UnityEngine.UI.Text energyDisplay;

	private void Start()
	{
		energyDisplay = GetComponent<UnityEngine.UI.Text>();
		PlayerHealth.Health = 100;
	}

	private void Update()
	{
		// Concatenating with string.Empty turns the number into its string form.
		energyDisplay.text = string.Empty + PlayerHealth.Health;
	}
}
public class PauseMenu : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Deactivating the whole GameObject also stops Update and other callbacks on all of its
	/// components.
	/// </summary>
	public void MenuOff()
	{
		base.gameObject.SetActive(false);
	}
}
