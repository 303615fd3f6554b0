/*
 * Drives one pooled hazard or coin in a side-scrolling level. OnEnable resets the state for each
 * spawn. Update moves the object by its type and applies freeze, fire and appear effects, and
 * OnTriggerEnter2D resolves hits with the player, shields and projectiles. When the object is
 * destroyed or leaves the screen, StorePool hands it back to the PoolManager pool for its type and
 * it is deactivated, so OnDisable restores the position and scale the next spawn expects. Global
 * state is read every frame from GameManager, PandaController.stage and TransformController's
 * marker transforms, and any ice overlay is a separate pooled object held in objIce.
 */
using UnityEngine;
public class LevelObjs : MonoBehaviour
{
    public bool Obstacle;
    public bool Coin;
    /// <summary>
    /// Horizontal speed in units per second. Lances reset it to 18 on each enable, and saw blades
    /// overwrite it every frame from the game speed.
    /// </summary>
    public float speed = 18.0f;
	/// <summary>
	/// World Y that the poleax eases toward; it is rolled again on each enable.
	/// </summary>
	public float targetY;
	/// <summary>
	/// Chooses the movement, ice overlay and pool used for this object; COIN has no case in
	/// StorePool below.
	/// </summary>
	public enum TypeObjectPool{IMP_LANCE,IMP_DARTS,GLASS_1,GLASS_2,GLASS_3 , KNIFE_1, KNIFE_2, KNIFE_3, KNIFE_4,
								SKULLCAP_1, SKULLCAP_2, POLEAX, SAW_BLADE, COIN}
	public TypeObjectPool type;
								                     
	/// <summary>
	/// Seconds since enable; only darts use it, for their launch delay.
	/// </summary>
	float time = 0;
	/// <summary>
	/// Local position captured on enable. Darts use it to pin their Y, and poleaxes and coins are
	/// put back to it on disable.
	/// </summary>
	Vector3 currentPosition;
	bool isDestroy;
    int IceEnemy;
	GameObject objIce;
	/// <summary>
	/// Latch that allows the ice overlay to spawn at most once per activation.
	/// </summary>
	bool isIceEnemy = true;
	private bool checkPos = true;
	Vector3 velocity;
	public GameObject effectLua;
	/// <summary>
	/// Scratch vector reused for positions, scales and angles; only the components written just
	/// before each use matter.
	/// </summary>
	Vector3 tmp = Vector3.one;
	GameObject phun_st;
	GameObject go;
	/// <summary>
	/// Latches for the appear effect, reset on disable.
	/// </summary>
	bool isAppear_start = true, isAppear_end = true;
	/// <summary>
	/// Latch that lets each type's sound play at most once per activation.
	/// </summary>
	private bool isPlaySound = true;
    float startTime;
	float journeyLength;
	bool isCoinFollow;
	/// <summary>
	/// Awake overwrites this with 2.5, so the 1.5 here never takes effect.
	/// </summary>
	private float speedCoin = 1.5f;
	public Sprite tieu_1;
	public Sprite tieu_2;

	Transform m_transform;

    void Awake()
    {
		m_transform = GetComponent<Transform>();
        speedCoin = 2.5f;

    }

    void OnEnable()
    {
		isPlaySound = true;
        objIce = null;
        time = 0;
		// Random.Range with ints excludes the upper bound, so the roll is 0 or 1 with equal chance
		// and selects one of the two lance sprites.
		if(type == TypeObjectPool.IMP_LANCE){
			speed = 18.0f;
			if(Random.Range(0,2)== 0){
			gameObject.GetComponent<SpriteRenderer>().sprite = tieu_1;
			}else{
				gameObject.GetComponent<SpriteRenderer>().sprite = tieu_2;
			}
		}
		isIceEnemy = true;
        if(type == TypeObjectPool.POLEAX || Coin || type == TypeObjectPool.IMP_DARTS){
			currentPosition = m_transform.localPosition;
		}
		// Half the poleaxes get a target in the upper band (-0.87 to 0.6) and half in the lower
		// band (-3 to -2.13).
		if(type == TypeObjectPool.POLEAX){
			int i = Random.Range(0,2);
			if(i == 0){
				targetY = Random.Range(-0.87f,0.6f);
			}else{
				targetY = Random.Range(-3f,-2.13f);
			}
		}
			
		if(type == TypeObjectPool.SAW_BLADE)
		{
			// A negative Y scale marks a blade mounted flipped, so the effect is rotated to match.
			if(m_transform.localScale.y < 0)
			{
				tmp.x = 145;
				tmp.y = -90;
				effectLua.transform.eulerAngles = tmp;
			}
			else
			{
				tmp.x = -35;
				tmp.y = 90;
				effectLua.transform.eulerAngles = tmp;
			}
		}

		// Coins record the start time and their distance to the player centre for the magnet pull
		// in Update. If the marker is missing, journeyLength keeps its previous value.
		if(Coin)
		{
			startTime = Time.time;
			isCoinFollow = false;
			if(TransformController.pointCenterPlayerTransform != null)
				journeyLength = Vector3.Distance(m_transform.position, TransformController.pointCenterPlayerTransform.position);
		}
    }
    void OnDisable()
    {
        // Restoring the saved local position and stopping any MoveTo tween lets a reused instance
        // start where it was placed.
        if(type == TypeObjectPool.POLEAX || Coin )
		{
			m_transform.localPosition = currentPosition;
            iTween.Stop(gameObject, "MoveTo");
		}
        
        // Resets scale to (1,1) so that changes made by the appear step or a flip do not carry
        // over to the next spawn.
        if(Obstacle || type == TypeObjectPool.POLEAX)
        {
            tmp.x = 1;
            tmp.y = 1;
            m_transform.localScale = tmp;
        }
		if(type == TypeObjectPool.SAW_BLADE)
		{
			tmp.x = 0.7f;
			tmp.y = 0.7f;
			m_transform.localScale = tmp;
		}
        // An overlay that is still showing goes back to its pool before the reference is dropped.
        if (objIce != null)
        {
            tmp.x = 1;
            tmp.y = 1;
            objIce.transform.localScale = tmp;
            if (objIce.activeInHierarchy)
            {
                StorePoolIce();
                objIce.SetActive(false);
	        }
            objIce = null;
        }



		isAppear_start = true;
		isAppear_end = true;
    }
    void Update()
    {
        // Copied each frame from GameManager. An IceEnemy of 1 spawns and carries an ice overlay,
        // and 2 shatters it.
        isDestroy = GameManager.Instance.isDestroyEnemy;
        IceEnemy = GameManager.Instance.DestroyEnemyByIce;
        // One unit past the left marker counts as off screen. The object is pooled and the rest of
        // the frame is skipped.
        if (m_transform.position.x < TransformController.pointLtransform.position.x - 1)
        {
            StorePool();
            gameObject.SetActive(false);
			if(type == TypeObjectPool.IMP_DARTS){
				m_transform.parent = null;
			}
            return;
        }
		if(type == TypeObjectPool.IMP_LANCE){
			// The lance sound plays once, on the first frame the lance is more than 4 units left
			// of the right marker.
			if(m_transform.position.x + 4 < TransformController.pointRtransform.position.x&& isPlaySound ){
				isPlaySound = false;
				AudioController.PlayEfxClip("SoundDart");
			}

			m_transform.Translate(Vector2.left * speed * Time.deltaTime);
		}

		// Darts keep their spawn Y every frame and wait 1.5 seconds after enable before moving
		// left.
		if(type == TypeObjectPool.IMP_DARTS){
			tmp.x = transform.position.x;
			tmp.y = currentPosition.y;
			tmp.z = 0;
			m_transform.position = tmp;
			time += Time.deltaTime;
			if(time > 1.5f){
				if(isPlaySound){
					isPlaySound = false;
					AudioController.PlayEfxClip("SoundPhiTieu");
				}
				m_transform.Translate(Vector2.left*speed*Time.deltaTime);
			}
			
		}
		if(type == TypeObjectPool.SAW_BLADE)
		{
			if(isPlaySound){
				isPlaySound = false;
				AudioController.PlayEfxClip("SoundRangCua");
			}
			// Saw speed follows the game speed; for example, a gameSpeed of 23 gives 10 units per
			// second.
			speed = GameManager.Instance.gameSpeed/2.3f;
			m_transform.Translate(Vector2.left * speed * Time.deltaTime);
		}
		if(type == TypeObjectPool.POLEAX)
		{
			// Once the poleax is within 6.5 units ahead of the player, it closes half the
			// remaining gap to targetY each frame: a gap of 2 becomes 1, then 0.5.
			float disX = m_transform.position.x - TransformController.playerTransform.position.x;
			if(disX <= 6.5f){
				if(isPlaySound){
					isPlaySound = false;
					AudioController.PlayEfxClip("SoundDrop");
				}
				tmp.x = m_transform.position.x;
				tmp.y = targetY;
				tmp.z = 0;
				m_transform.position = Vector3.Lerp(m_transform.position,tmp,0.5f);
			}
		}

        // A global destroy, flying or dying clears every non-coin object with a death effect; skin
        // 4 uses the fire variant.
        if ((isDestroy || PandaController.stage == PandaController.StagePanda.Fly || PandaController.stage == PandaController.StagePanda.Die))
        {
            if (!Coin)
            {
                // Only the local copy is cleared; it is read again from GameManager next frame.
                isDestroy = false;
                if (GameManager.Instance.typeSkin == 4)
                {
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.DIE_ENEMY_FIRE);
                    go.transform.position = transform.position;
                    go.SetActive(true);
                }
                else
                {
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.DIE_ENEMY);
                    go.transform.position = transform.position;
                    go.SetActive(true);
                }

                AudioController.PlayEfxClip("SoundFireShield");
                StorePool();
                gameObject.SetActive(false);
                return;
            }
        }
        // ICE EFFECT
        if ( m_transform.position.x < TransformController.pointRtransform.position.x && IceEnemy == 1 && isIceEnemy)
        {
			// Freezing starts only once the object is left of the right marker, and only once per
			// activation. Obstacle is tested before type, so an obstacle always gets the sword
			// overlay whatever its type.
			isIceEnemy = false;
            IceEnemy = 0;
            if (Obstacle == true)
            {
                PoolManager.Instance.GetPool(ref objIce, PoolManager.TypeObjectPool.ICE_SWORD);            
                    objIce.transform.position = m_transform.position;
                // Flipped objects get a flipped overlay so that the ice lines up with them.
                if (m_transform.localScale.y > 0)
                {
                    tmp.x = 1;
                    tmp.y = 1;
                    objIce.transform.localScale = tmp;
                    objIce.SetActive(true);
                }
                else
                {
                    tmp.x = 1;
                    tmp.y = -1;
                    objIce.transform.localScale = tmp;
                    objIce.SetActive(true);
                }
            }
			else if(type == TypeObjectPool.IMP_DARTS)
			{
				PoolManager.Instance.GetPool(ref objIce, PoolManager.TypeObjectPool.ICE_DARTS);
				objIce.transform.position = m_transform.position;
 
				
				objIce.SetActive(true);
			}
			else if(type == TypeObjectPool.SAW_BLADE)
			{
				PoolManager.Instance.GetPool(ref objIce, PoolManager.TypeObjectPool.ICE_SAW_BLADE);
				objIce.transform.position = m_transform.position;
				if (m_transform.localScale.y > 0)
				{
					tmp.x = 1;
					tmp.y = 1;
					objIce.transform.localScale = tmp;
					objIce.SetActive(true);
				}
				else
				{
					tmp.x = 1;
					tmp.y = -1;
					objIce.transform.localScale = tmp;
					objIce.SetActive(true);
				}
			}
			else if(type == TypeObjectPool.IMP_LANCE){
				PoolManager.Instance.GetPool(ref objIce, PoolManager.TypeObjectPool.ICE_KNIFE);
				objIce.transform.position = m_transform.position;
				
				
				objIce.SetActive(true);
			}
			else if(type == TypeObjectPool.POLEAX){
				PoolManager.Instance.GetPool(ref objIce, PoolManager.TypeObjectPool.ICE_POLEAX);
				objIce.transform.position = m_transform.position;
				
				// Only flipped poleaxes set the overlay scale; others keep whatever scale the
				// overlay had when it was pooled.
				if (transform.localScale.y < 0)
				{
					tmp.x = 1;
					tmp.y = -1;
					objIce.transform.localScale = tmp;
				}
				objIce.SetActive(true);
			}

        }
        // While frozen, the overlay is moved with the object every frame.
        if (IceEnemy == 1 && objIce != null)
        {
            objIce.transform.position = m_transform.position;
        }
        // The shatter state or a dying panda removes non-coins. The ice break effect and its sound
        // play only if an overlay exists.
        if ((IceEnemy == 2 || PandaController.stage == PandaController.StagePanda.Die))
        {
            if (!Coin)
            {
                if (objIce != null)
                {
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.DIE_ENEMY_ICE);
                    go.transform.position = m_transform.position;
                    go.SetActive(true);
                    StorePoolIce();
                    objIce.SetActive(false);
                    AudioController.PlayEfxClip("SoundBrokeIce");
                }
                StorePool();
                gameObject.SetActive(false);
            }
        }
        // Appear
        if (m_transform.localScale.x != 1 && type != TypeObjectPool.SAW_BLADE && type != TypeObjectPool.IMP_DARTS && type != TypeObjectPool.IMP_LANCE && type != TypeObjectPool.POLEAX )
        {
			// Objects placed with an X scale other than 1, excluding the four moving types, grow
			// in. The first frame spawns a shoot-up effect. Within 4 units of the player, that
			// effect is replaced by an end effect and the scale snaps to (1, ±1), after which this
			// branch stops running.
			float disX = m_transform.position.x - TransformController.playerTransform.position.x;
            if (isAppear_start)
            {
				isAppear_start = false;
                PoolManager.Instance.GetPool(ref phun_st, PoolManager.TypeObjectPool.EFF_SHOOT_UP);
                phun_st.transform.position = m_transform.position;
                // The effect angle is -90 for upright objects and 90 for flipped ones.
                tmp.x = ((transform.localScale.y > 0) ? -90 : 90);
                tmp.y = 0; tmp.z = 0;
                phun_st.transform.eulerAngles = tmp;
                phun_st.SetActive(true);

            }
			// phun_st was set on the first pass above, so it exists by the time this runs.
			if (disX <= 4)
            {
				if(phun_st.activeInHierarchy)
				{
					PoolManager.Instance.PoolEffShootUp.Store(phun_st);
					phun_st.SetActive(false);
				}

				if (isAppear_end ){
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.EFF_SHOOT_END);
                    go.transform.position = m_transform.position;
                    tmp.x = ((m_transform.localScale.y > 0) ? -90 : 90);
                    tmp.y = 0; tmp.z = 0;
                    go.transform.eulerAngles = tmp;
                    go.SetActive(true);
				}
				if(isPlaySound){
					isPlaySound = false;
					AudioController.PlayEfxClip("SoundUp");
				}
                tmp.x = 1;
				tmp.y = ((m_transform.localScale.y > 0) ? 1 : -1);
				tmp.z = 0;
				// A Lerp factor of 1 returns the target itself; Y keeps the sign of the flip.
				m_transform.localScale = Vector3.Lerp(m_transform.localScale,tmp,1f);
            }
        }
        if (Coin)
        {
			// Coins are pulled in only while the magnet skin or the BatFly or Scale stage is
			// active, and only after coming within 3.8 units. The follow latch then stays on until
			// the next enable.
			if(GameManager.Instance.isSkinNamCham || PandaController.stage == PandaController.StagePanda.BatFly || PandaController.stage == PandaController.StagePanda.Scale)
			{
				float distance = Vector3.Distance(m_transform.position, TransformController.pointCenterPlayerTransform.position);
				if(distance < 3.8f)
					isCoinFollow = true;

				if (isCoinFollow)
				{
					// The fraction grows with time since enable. With speedCoin at 2.5 and
					// journeyLength at 10, after 2 seconds each frame moves half the remaining
					// gap; values above 1 make Lerp clamp to the player.
					float distCovered = (Time.time - startTime)*speedCoin;
					float fracJourney = distCovered/journeyLength;
					m_transform.position = Vector3.Lerp(m_transform.position, TransformController.pointCenterPlayerTransform.position, fracJourney);
				}
			}

        }

    }
    void OnTriggerEnter2D(Collider2D other)
    {
		// This check has no braces, so the type test guards only the Player test below. A lance
		// touching the dead panda stops and tweens to one unit left of the left marker in 0.5
		// seconds.
		if(type == TypeObjectPool.IMP_LANCE)
        if (other.gameObject.tag == "Player" && PandaController.stage == PandaController.StagePanda.Die)
        {
            speed = 0;
			tmp.x = TransformController.pointLtransform.position.x - 1;
			tmp.y = m_transform.position.y;
			iTween.MoveTo(gameObject,tmp,0.5f);
        }
        // A fire projectile destroys non-coins and is itself returned to the fire pool.
        if (other.gameObject.tag == "CircleFire")
        {
            if (!Coin)
            {
                AudioController.PlayEfxClip("SoundFireShield");
                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.DIE_ENEMY_FIRE);
                go.transform.position = m_transform.position;
                go.SetActive(true);

                PoolManager.Instance.PoolFire.Store(other.gameObject);
                other.gameObject.SetActive(false);

                StorePool();
                gameObject.SetActive(false);
			}
        }

        // Contact with the shield breaks non-coins using the plain death effect.
        if (other.tag == "Shield")
        {
            if (!Coin)
            {
                AudioController.PlayEfxClip("SoundBrokeObj");

                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.DIE_ENEMY);
                go.transform.position = m_transform.position;
                go.SetActive(true);

                StorePool();
                gameObject.SetActive(false);
			}
        }

        // In the Fast, Scale or BatFly stage, touching the player breaks non-coins.
        if (PandaController.stage == PandaController.StagePanda.Fast ||
            PandaController.stage == PandaController.StagePanda.Scale ||
            PandaController.stage == PandaController.StagePanda.BatFly)
        {
            if (other.tag == "Player")
                if (!Coin)
                {
                    AudioController.PlayEfxClip("SoundBrokeObj");
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.DIE_ENEMY);
                    go.transform.position = m_transform.position;
                    go.SetActive(true);

                    StorePool();
                    gameObject.SetActive(false);
                }
        }

        // An ice projectile shatters non-coins and returns any overlay to its pool.
        if (other.gameObject.tag == "CircleIce")
        {
            if (!Coin)
            {
                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.DIE_ENEMY_ICE);
                go.transform.position = m_transform.position;
                go.SetActive(true);
                if (objIce != null)
                {
                    StorePoolIce();
                    objIce.SetActive(false);
                }
                AudioController.PlayEfxClip("SoundBrokeIce");

                StorePool();
                gameObject.SetActive(false);
            }
        }
        // Collecting a coin spawns the coin effect, plus an eat effect unless TypeCharacter is 1;
        // score and money are not changed here.
        if(Coin){
			if(other.gameObject.tag == "Player")
            {
	            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.EFF_COIN);
	            go.transform.position = m_transform.position;
	            go.SetActive(true);

				if(GameManager.Instance.TypeCharacter != 1)
				{
					PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.EFF_EAT_COIN);
            		go.transform.position = m_transform.position;
            		go.SetActive(true);
				}
	            StorePool();
	            gameObject.SetActive(false);
			}

        }
    }

    /// <summary>
    /// Returns this object to the PoolManager pool for its type. COIN has no case, so coins are
    /// only deactivated by their callers.
    /// </summary>
    void StorePool()
    {
        switch (type) {
		case TypeObjectPool.IMP_DARTS:
                PoolManager.Instance.PoolImpDarts.Store(gameObject);
                break;

            case TypeObjectPool.GLASS_1:
                PoolManager.Instance.PoolGlass1.Store(gameObject);
                break;
            case TypeObjectPool.GLASS_2:
                PoolManager.Instance.PoolGlass2.Store(gameObject);
                break;
            case TypeObjectPool.GLASS_3:
                PoolManager.Instance.PoolGlass3.Store(gameObject);
                break;

            case TypeObjectPool.IMP_LANCE:
                PoolManager.Instance.PoolImpLance.Store(gameObject);
                break;

            case TypeObjectPool.KNIFE_1:
                PoolManager.Instance.PoolKnife1.Store(gameObject);
                break;
            case TypeObjectPool.KNIFE_2:
                PoolManager.Instance.PoolKnife2.Store(gameObject);
                break;
            case TypeObjectPool.KNIFE_3:
                PoolManager.Instance.PoolKnife3.Store(gameObject);
                break;
            case TypeObjectPool.KNIFE_4:
                PoolManager.Instance.PoolKnife4.Store(gameObject);
                break;

            case TypeObjectPool.SAW_BLADE:
                PoolManager.Instance.PoolSawBlade.Store(gameObject);
                break;

            case TypeObjectPool.SKULLCAP_1:
                PoolManager.Instance.PoolSkullCap1.Store(gameObject);
                break;
            case TypeObjectPool.SKULLCAP_2:
                PoolManager.Instance.PoolSkullCap2.Store(gameObject);
                break;
            case TypeObjectPool.POLEAX:
                PoolManager.Instance.PoolPoleax.Store(gameObject);
                break;
        }
    }

    /// <summary>
    /// Follows the same order as the spawn in Update: obstacles use the sword pool regardless of
    /// type, and others are matched by type. Types with no overlay have no case.
    /// </summary>
    void StorePoolIce()
    {
        if (Obstacle == true)
        {
            PoolManager.Instance.PoolIceSword.Store(objIce);
        }
        else
        {
            switch (type) {
			case TypeObjectPool.IMP_DARTS:
				PoolManager.Instance.PoolIceDarts.Store(objIce);
				break;
			


            case TypeObjectPool.IMP_LANCE:
                PoolManager.Instance.PoolIceKnife.Store(objIce);
                break;


            case TypeObjectPool.POLEAX:
                PoolManager.Instance.PoolIcePoleax.Store(objIce);
                break;
            case TypeObjectPool.SAW_BLADE:
                PoolManager.Instance.PoolIceSawBlade.Store(objIce);
                break;
            }
        }
    }
}
