/*
 * Spawns pooled coin groups ahead of the point held by TransformController.pointRtransform as that
 * point moves right along x. Update compares the point's x with startPosCoin. Once the point
 * passes it, InstanceCoinLevel rolls a chance set by LevelManager.levelWave and picks a group
 * index whose range narrows as difficulty rises. It then takes that group from PoolManager, places
 * it at startPosCoin plus offsetDisCoin and activates it. After every roll, spawned or not,
 * startPosCoin moves to LevelManager.end_posPackage, so the next check waits until the point
 * passes that value.
 */
using UnityEngine;

public class InstanceCoin : MonoBehaviour
{

	/// <summary>
	/// The x the tracked point must pass to trigger the next spawn roll. Start overwrites any
	/// Inspector value with the point's x plus 2, and each roll replaces it with
	/// level.end_posPackage.
	/// </summary>
	public float startPosCoin;

	float endPosCoin;

	/// <summary>
	/// The y used for the upper placement of most groups; it is also the lower bound of the random
	/// upper band.
	/// </summary>
	public float posYupCoin;

	/// <summary>
	/// The lower y used only by groups 1 and 4; the other groups use a fixed negative y written in
	/// each case.
	/// </summary>
	public float posYdownCoin;

	/// <summary>
	/// Added to startPosCoin for every placed group, so a group lands this far beyond the trigger
	/// point; for example, startPosCoin 40 and offset 5 give x 45.
	/// </summary>
	public float offsetDisCoin;

	/// <summary>
	/// Source of end_posPackage, which sets each next spawn threshold.
	/// </summary>
	LevelManager level;

	/// <summary>
	/// The group index drawn on each roll; each case below maps one value to one pool type.
	/// </summary>
	int rd;

	/// <summary>
	/// Filled by PoolManager.GetPool through ref and reused for every spawn, so it refers only to
	/// the most recently placed group.
	/// </summary>
	GameObject coin;

	/// <summary>
	/// Upper bound of the random y band used by groups 2, 3, 6, 7 and 8, and by group 9 on Medium
	/// and Hard. With posYupCoin at 0.5, the upper placement falls between 0.5 and 1.2.
	/// </summary>
	public float posMaxYCoin = 1.2f;

	/// <summary>
	/// Only x and y are ever written, so every group placed here keeps z = 1 from this initial
	/// value.
	/// </summary>
	Vector3 posTmp = Vector3.one;

	void Start ()
	{
		// Looked up once; Start must run before the first Update, because InstanceCoinLevel reads
		// end_posPackage from this reference.
		level = FindObjectOfType<LevelManager> ();
		// Two units ahead of the point, so the first roll happens once the point's x rises past
		// this.
		startPosCoin = TransformController.pointRtransform.position.x + 2;
		endPosCoin = level.posX_start;

	
	}
	
	// Update is called once per frame
	void Update ()
	{

		// The comparison is strict, so a point sitting exactly at startPosCoin does not trigger.
		// Because InstanceCoinLevel moves the threshold at its end, one pass gives one roll as
		// long as end_posPackage lies beyond the point.
		if (startPosCoin < TransformController.pointRtransform.position.x) {

			InstanceCoinLevel ();
		}
	
	}

	/// <summary>
	/// Rolls a chance, picks a group for the current difficulty, places it, then advances
	/// startPosCoin. Odds per roll: Easy 0.3 spread over groups 1 to 15 (2% each), Medium 0.45 over
	/// groups 2 to 15, Hard 0.5 over groups 6 to 15 (5% each). A levelWave value outside these
	/// three cases leaves startPosCoin unchanged, so the method runs again every frame.
	/// </summary>
	void InstanceCoinLevel ()
	{

		// Read fresh on each roll, so a difficulty change takes effect at the next threshold.
		switch (LevelManager.levelWave) {
		case LevelManager.LevelWave.Easy:
			// Easy places nothing during the Bonus and wave6 waves, but startPosCoin still
			// advances below.
			if (LevelManager.wave != LevelManager.Wave.Bonus && LevelManager.wave != LevelManager.Wave.wave6) {

				// Float Random.Range includes both ends; values under 0.3 spawn a group, about a
				// 30% chance.
				float ran = Random.Range (0f, 1f);

				if (ran < 0.3f) {

					// Integer Random.Range excludes its upper bound, so this yields 1 to 15, one
					// value per case below, each about 1 in 15.
					rd = Random.Range (1, 16);

					switch (rd) {
					case 1:
						// GetPool writes the pooled object into coin through ref; that object is
						// moved and activated after the switch.
						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_1);
						// Random.Range(0, 2) returns 0 or 1, an even choice between upper and
						// lower placement; x is the same either way.
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							// Groups 1 and 4 use the Inspector value posYdownCoin for their lower
							// placement.
							posTmp.y = posYdownCoin;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
					

						break;
					case 2:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_2);
						if (Random.Range (0, 2) == 0) {
							// The upper placement for this group is a random y between posYupCoin
							// and posMaxYCoin rather than a single height.
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							// The lower placement here is a fixed y per group instead of
							// posYdownCoin; the groups use -3.2, -2.4, -2.7, -2.56 or -2.9.
							posTmp.y = -3.2f;
							posTmp.x = startPosCoin + offsetDisCoin;

						}

					
					

						break;
					case 3:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_3);
					
						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.4f;
							posTmp.x = startPosCoin + offsetDisCoin;	
				
						}
					

						break;
					case 4:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_4);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = posYdownCoin;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 5:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_5);
						// Group 5 has no coin flip and is always placed at posYupCoin.
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
						break;
					case 6:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_6);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.4f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 7:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_7);

						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.7f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 8:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_8);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.56f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
						
					case 9:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_9);
						if (Random.Range (0, 2) == 0) {
							// On Easy, group 9 uses exactly posYupCoin; Medium and Hard use the
							// random band instead.
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 10:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_10);
						// Groups 10 to 15 share one rule: posYupCoin or a fixed -2.9, with equal
						// odds.
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 11:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_11);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 12:
						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_12);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 13:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_13);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 14:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_14);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 15:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_15);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;

				

					}


					// Reached only after a case has filled coin and posTmp; rd is always 1 to 15
					// here, so some case always matches.
					coin.transform.position = posTmp;
					coin.SetActive (true);

			}

			}

			// Advanced even when no group spawned or the wave was skipped, so each pass of the
			// threshold uses up one roll.
			startPosCoin = level.end_posPackage;

			break;


		case LevelManager.LevelWave.Medium:
			// Medium spawns in every wave except Bonus, including wave6.
			if (LevelManager.wave != LevelManager.Wave.Bonus) {


				float ran = Random.Range (0f, 1f);

				// About a 45% chance per roll.
				if (ran < 0.45f) {


					// Yields 2 to 15, so group 1 never appears on Medium; each of the 14 groups
					// gets 0.45/14, about 3.2% per roll.
					rd = Random.Range (2, 16);



					switch (rd) {

					case 2:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_2);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -3.2f;
							posTmp.x = startPosCoin + offsetDisCoin;

						}


						break;
					case 3:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_3);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.4f;
							posTmp.x = startPosCoin + offsetDisCoin;	

						}


						break;
					case 4:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_4);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = posYdownCoin;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 5:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_5);
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
						break;
					case 6:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_6);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.4f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 7:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_7);

						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.7f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 8:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_8);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.56f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;

					case 9:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_9);
						if (Random.Range (0, 2) == 0) {
							// Unlike on Easy, group 9's upper placement here is random between
							// posYupCoin and posMaxYCoin.
							posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 10:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_10);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 11:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_11);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 12:
						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_12);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 13:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_13);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 14:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_14);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;
					case 15:

						PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_15);
						if (Random.Range (0, 2) == 0) {
							posTmp.y = posYupCoin;
							posTmp.x = startPosCoin + offsetDisCoin;
						} else {
							posTmp.y = -2.9f;
							posTmp.x = startPosCoin + offsetDisCoin;	
						}
						break;

						

					}
				
			

					// Position is written before SetActive, so the group becomes active already at
					// its new place.
					coin.transform.position = posTmp;
					coin.SetActive (true);
				}
			}
			// Same advance as on Easy: the threshold moves whether or not a group was placed.
			startPosCoin = level.end_posPackage;
			break;
		




		case LevelManager.LevelWave.Hard:

			// Hard also spawns during wave6; only Bonus is skipped.
			if (LevelManager.wave != LevelManager.Wave.Bonus) {


				float ran = Random.Range (0f, 1f);
				// Even odds per roll.
				if (ran < 0.5f) {
				// Yields 6 to 15, so groups 1 to 5 never appear on Hard, and each of the ten
				// remaining groups gets 5%.
				rd = Random.Range (6, 16);

				switch (rd) {

					

				case 6:

					// Groups 6 to 15 keep the same placement rules as on Medium.
					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_6);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.4f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 7:
					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_7);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.7f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 8:

					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_8);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.56f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
					
				case 9:

					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_9);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = Random.Range (posYupCoin, posMaxYCoin);
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.9f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 10:

							PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_10);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.9f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 11:

					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_11);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.9f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 12:


					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_12);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.9f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 13:

					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_13);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.9f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 14:

					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_14);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.9f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;
				case 15:

					PoolManager.Instance.GetPool (ref coin, PoolManager.TypeObjectPool.COIN_15);
					if (Random.Range (0, 2) == 0) {
						posTmp.y = posYupCoin;
						posTmp.x = startPosCoin + offsetDisCoin;
					} else {
						posTmp.y = -2.9f;
						posTmp.x = startPosCoin + offsetDisCoin;	
					}
					break;

					

					
				}
		
			
					coin.transform.position = posTmp;
					coin.SetActive (true);

			}

			}
			startPosCoin = level.end_posPackage;

			break;





		}



	}

}
