/*
 * Spawns obstacle groups ahead of the player from pooled objects. A play clock chooses a
 * difficulty tier (Easy, Medium, Hard), one of six waves in that tier, or a short bonus window.
 * Each frame Update first refreshes the tier and wave from the clock, then calls InstancePackage
 * whenever the spawn marker pointRtransform has reached end_posPackage; InstancePackage draws
 * index_package and hands off to a per-wave builder, which places objects and pushes posX_start
 * and end_posPackage ahead, and that push is what spaces out the next spawn. The clock runs only
 * while the panda is not flying; after its first climb from 0 to 375 it keeps bouncing, falling
 * from 244 to 0 and then climbing from 120 to 375, so earlier waves return. Builders share scratch
 * fields (go, posTmp, x, y, posX_instance), and InstanceObstacle_Package also reads index_package,
 * levelWave and wave to decide whether to shrink what it places.
 */
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one value and it keeps the previous run's value across
    /// scene loads until Start sets it again. CheckLevelWave rewrites it every frame from time,
    /// except in Bonus bands, which leave it at the tier that was running.
    /// </summary>
    public static LevelManager.LevelWave levelWave = LevelWave.Easy;//Độ khó level
    /// <summary>
    /// Also static and rewritten every frame by CheckLevelWave. Wave.Bonus is the one value that
    /// InstancePackage has no branch for, so no obstacle group is built while it holds.
    /// </summary>
    public static LevelManager.Wave wave = Wave.wave1; //Đợt thử thách
    public float timeWave = 20f;                 //Thời gian đợt thử thách
    /// <summary>
    /// Seconds of non-flying play. CheckLevelWave maps it to a tier and wave. Its direction depends
    /// on check, so after the first climb it stays between 0 and 375 instead of growing without
    /// bound.
    /// </summary>
    public float time = 0;                       //Thời gian hiện tại
    /// <summary>
    /// Set by every builder that draws a position as end_posPackage + distaceSafe. It is the near
    /// end of the window that posX_instance is drawn from.
    /// </summary>
    private float x;                             //Vị trí nhỏ nhất có thể xuất hiện 1 gói mới
    /// <summary>
    /// Filled in by Start as the marker-to-player gap minus offset. Added to end_posPackage it
    /// gives y, the far end of the spawn window, so a larger value spreads groups further apart.
    /// </summary>
    public float offsetX = 0f;                   //Khoảnh cách kiểm tra x
    /// <summary>
    /// Subtracted from offsetX at Start, and added to posX_instance by InstaceRangCua when it sets
    /// posX_start after a saw row.
    /// </summary>
    public float offset;                         //Khoảng offset
    /// <summary>
    /// Set as end_posPackage + offsetX. The window width used in every draw is y - x, which equals
    /// offsetX - distaceSafe and does not depend on where the previous group ended.
    /// </summary>
    private float y;                             //Vị trí lớn nhất có thể xuất hiện 1 gói mới
    /// <summary>
    /// The x where the group being built starts. Most builders draw it before dispatching.
    /// InstaceRangCua replaces it with its own value derived from game speed.
    /// </summary>
    private float posX_instance;                 //Vị trí xuất hiện của gói gần nhất
    /// <summary>
    /// Where the last group started. Each builder sets it, and the end marker is derived from it.
    /// </summary>
    public float posX_start = 0;                 //Vị trí xuất hiện của gói hiện tại
    /// <summary>
    /// Update builds a new group as soon as this is at or behind pointRtransform. Any path that
    /// leaves it behind the marker triggers another build on the next frame, which is how the bonus
    /// window and the wave5 burst keep Update calling in.
    /// </summary>
    public float end_posPackage;                 //Vị trí kết thúc của gói hiện tại (khi nào bắt đầu xuất hiện gói tiếp theo)
    /// <summary>
    /// Minimum gap kept after the previous group's end. It is the near edge of every spawn window.
    /// </summary>
    public float distaceSafe;                    //Khoảng cách an toàn giữa Panda và vật cản
    /// <summary>
    /// Random pick made by InstancePackage before each builder runs. Besides choosing the builder's
    /// branch, InstanceObstacle_Package reads it to decide whether Medium wave1 rows are shrunk.
    /// </summary>
    private int index_package;                   //Chỉ mục của các gói
    /// <summary>
    /// Reused with two ranges. InstanceRangCuaDefault draws 0 or 1, and InstanceObstacle_Package
    /// draws 1 or 2. In both, one value keeps the y scale and the other negates it.
    /// </summary>
    private int Up;                              //Quy định hướng của dao (Up: lên trên)
    public float distanceItem;                   //Khoảng cách giữa các chướng ngại vật
    /// <summary>
    /// Update reads activeInHierarchy on this every frame outside bonus windows, so it needs an
    /// assigned object.
    /// </summary>
    public GameObject ObjBonusGame;              //Gold bonus game
    /// <summary>
    /// Becomes true once AppearBonus has shown the object in the current bonus window. The bands
    /// next to each window set it back to false so the next window shows it again, whichever
    /// direction the clock is running.
    /// </summary>
    private bool isHide = false;                 //Check hide Gold bonus game
    /// <summary>
    /// Gate for the 18-dart burst of Easy wave5. The coroutine clears it, and Easy wave4 and wave6
    /// set it again, one for each direction the clock can enter wave5 from.
    /// </summary>
    private bool isNext = true;                  //Check Easy Wave5
    /// <summary>
    /// Scratch reference filled by PoolManager.GetPool before each placement. Every builder shares
    /// it, and so does the wave5 coroutine, which refills it at the start of each pass after its
    /// wait.
    /// </summary>
    private GameObject go;                       //Obj phiTieu
    /// <summary>
    /// Scratch vector reused for both positions and local scales. Any component a step does not
    /// write keeps its earlier value. z starts at 1 and becomes 0 after any dart or lance
    /// placement, and that z also goes into the scales written by the flip and shrink steps.
    /// </summary>
    private Vector3 posTmp = Vector3.one;        //Vị trí tạm của obj
    /// <summary>
    /// Random pick of which single object or pattern kind a row uses in InstanceObstacle_Package.
    /// </summary>
    private int rd;                              //Check dao
    /// <summary>
    /// Holds the latest BOARD_1 warning placed by InstanceDart, which parents it to the spawn
    /// marker.
    /// </summary>
    private GameObject batAlert;                 //Hiện thông báo bị phi tiêu đuổi bắn
    /// <summary>
    /// Holds the latest IMP_LANCE so InstanceDart can hand it to the warning's SetParticalFalse
    /// component.
    /// </summary>
    private GameObject phiTieu;                  //obj phi tiêu

    /// <summary>
    /// Puts the first spawn point 5 units past the marker and sets the end marker there, so the
    /// first group is built once the marker has moved 5 units. It also derives offsetX from where
    /// the marker and player stand at that moment.
    /// </summary>
    private void Start()
    {
        posX_start = TransformController.pointRtransform.position.x + 5f;
        // Example: marker at x 12, player at x 2 and offset 1 give offsetX 9. If distaceSafe were
        // 3, every later spawn window would then be 6 units wide.
        offsetX = TransformController.pointRtransform.position.x - TransformController.playerTransform.position.x - offset;
        Reset();
        // The statics are set here because, unlike instance fields, they still hold the previous
        // run's values when the scene is loaded again.
        levelWave = LevelWave.Easy;
        wave = Wave.wave1;
        end_posPackage = posX_start;
    }

    private int check = 1;
    /// <summary>
    /// The order of steps matters. The wave is refreshed first, so a group built this frame uses
    /// the current wave. The bonus block runs last, so it can override an end_posPackage that a
    /// build has just set.
    /// </summary>
    void Update()
    {
        // Runs before the spawn check, so a wave change takes effect on the same frame it happens.
        CheckLevelWave();
        // Spawn check. A group is built only when the marker has reached the previous group's end,
        // so spacing depends entirely on how far each builder pushes end_posPackage.
        if (end_posPackage <= TransformController.pointRtransform.position.x)
        {
            InstancePackage();
        }

        switch (levelWave)
        {
            case LevelWave.Easy:
                break;
            case LevelWave.Medium:
                break;
            case LevelWave.Hard:
                break;
        }

        // During a bonus window the end marker is pinned to the spawn marker every frame.
        // InstancePackage is therefore entered each frame but builds nothing for Bonus. The first
        // group after the window is placed relative to wherever the marker then is.
        if (wave == Wave.Bonus)
        {
            // Runs before the pin below, so on the first bonus frame AppearBonus still sees the
            // last real group's end.
            AppearBonus();
            posX_start = TransformController.pointRtransform.position.x;
            end_posPackage = posX_start;
        }
        else
            if (ObjBonusGame.activeInHierarchy) ObjBonusGame.SetActive(false);
    }

    /// <summary>
    /// Advances the clock, then maps it onto tier and wave bands. Nothing moves while the panda is
    /// in the Fly stage, so time spent flying stretches the current wave. The band mapping still
    /// runs every frame.
    /// </summary>
    private void CheckLevelWave()
    {
        if (PandaController.stage != PandaController.StagePanda.Fly)
        {
            // Only the first climb counts up here. After the first jump, the check 2 and check 3
            // lines below move the clock instead.
            if (check == 1) time += Time.deltaTime;
            // Worked example: at 375.01 on a climb the clock jumps to 244 (Medium wave6) and
            // starts falling. The player then passes back through Medium, the bonus band at 120 to
            // 125 and every Easy wave down to 0.
            if (time > 375)
            {
                time = 244;
                check = 2;
            }

            // At the bottom of the fall the clock jumps to 120, the start of the first bonus band,
            // and climbs again through Medium, the 245 band and Hard. Passing 375 sends it back to
            // 244, so this cycle repeats for the rest of the run and Easy waves come back on each
            // fall.
            if (time < 0)
            {
                time = 120;
                check = 3;
            }

            // These run in the same frame as a jump, so right after jumping to 244 the clock is
            // already a frame's delta below it.
            if (check == 2) time -= Time.deltaTime;
            if (check == 3) time += Time.deltaTime;
        }

        // Bands are 20 seconds per wave, with 5-second Bonus bands at 120 to 125, 245 to 250 and
        // 370 to 375. They are tested in increasing order, so the first band whose upper bound
        // exceeds time wins. For example, time 187 is Medium wave4.
        if (time < 20)
        {
            levelWave = LevelWave.Easy;
            wave = Wave.wave1;
        }
        else if (time < 40)
        {
            levelWave = LevelWave.Easy;
            wave = Wave.wave2;
        }
        else if (time < 60)
        {
            levelWave = LevelWave.Easy;
            wave = Wave.wave3;
        }
        else if (time < 80)
        {
            levelWave = LevelWave.Easy;
            wave = Wave.wave4;
            // Arms the Easy wave5 burst while wave4 runs, for a climb. On a fall, wave5 is entered
            // from wave6, which arms it as well.
            isNext = true;
        }
        else if (time < 100)
        {
            levelWave = LevelWave.Easy;
            wave = Wave.wave5;
        }
        else if (time < 120)
        {
            isNext = true;
            levelWave = LevelWave.Easy;
            wave = Wave.wave6;
            // Clears the bonus flag just before the 120 band on a climb.
            isHide = false;
        }
        else if (time < 125)
        {
            // Bonus leaves levelWave unchanged, so tier-based code such as pole spacing still sees
            // the tier that ran before the window.
            wave = Wave.Bonus;
        }
        else if (time < 145)
        {
            // Clearing isHide here covers a fall, where this band is entered just before the 120
            // band.
            isHide = false;
            levelWave = LevelWave.Medium;
            wave = Wave.wave1;
        }
        else if (time < 165)
        {
            levelWave = LevelWave.Medium;
            wave = Wave.wave2;
        }
        else if (time < 185)
        {
            levelWave = LevelWave.Medium;
            wave = Wave.wave3;
        }
        else if (time < 205)
        {
            levelWave = LevelWave.Medium;
            wave = Wave.wave4;
        }
        else if (time < 225)
        {
            levelWave = LevelWave.Medium;
            wave = Wave.wave5;
        }
        else if (time < 245)
        {
            levelWave = LevelWave.Medium;
            wave = Wave.wave6;
            // Clears the bonus flag before the 245 band on a climb. Medium wave1 does it for the
            // band at 120, and Hard wave1 does it here on a fall.
            isHide = false;
        }
        else if (time < 250)
        {
            wave = Wave.Bonus;
        }
        else if (time < 270)
        {
            // On a climb the 245 band has already been passed when this runs. On a fall this band
            // leads into the 245 band, so the window shows the object again.
            isHide = false;
            levelWave = LevelWave.Hard;
            wave = Wave.wave1;
        }
        else if (time < 290)
        {
            levelWave = LevelWave.Hard;
            wave = Wave.wave2;
        }
        else if (time < 310)
        {
            levelWave = LevelWave.Hard;
            wave = Wave.wave3;
        }
        else if (time < 330)
        {
            levelWave = LevelWave.Hard;
            wave = Wave.wave4;
        }
        else if (time < 350)
        {
            levelWave = LevelWave.Hard;
            wave = Wave.wave5;
        }
        else if (time < 370)
        {
            isHide = false;
            levelWave = LevelWave.Hard;
            wave = Wave.wave6;
            isHide = false;
        }
        else if (time < 375)
        {
            wave = Wave.Bonus;
        }
    }

    /// <summary>
    /// Shows the bonus object once per window, 5 units past the current end marker at height 0.28.
    /// Each showing also raises the shared game speed by 1.2, which nothing here lowers: three
    /// windows add 3.6, and every speed-based position in InstaceRangCua and InstanceDart changes
    /// with it.
    /// </summary>
    private void AppearBonus()
    {
        // isHide turns true right after the first showing, so later frames in the same window
        // leave the object and the speed alone.
        if (!isHide)
        {
            posTmp.x = end_posPackage + 5f;
            posTmp.y = 0.28f;
            ObjBonusGame.transform.position = posTmp;
            ObjBonusGame.SetActive(true);
            GameManager.Instance.gameSpeed += 1.2f;
            isHide = true;
        }
    }

    /// <summary>
    /// Shared by Easy wave1 and wave2. The window runs from distaceSafe to offsetX past the
    /// previous end, and the draw falls in its last third. Example: end 10, distaceSafe 2 and
    /// offsetX 8 give a window from 12 to 18, so posX_instance lands between 16 and 18, the widest
    /// spacing of the three tiers.
    /// </summary>
    private void InstanceLevelEasyWave1()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + 2 * (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            // Index 0 places nothing and only moves both markers to the drawn x, leaving an empty
            // stretch. Among the Easy waves, only wave1 draws it.
            case 0:
                posX_start = posX_instance;
                end_posPackage = posX_start;
                break;
            // Indices 1 to 6 build rows of that many objects. Easy wave1 draws 1 to 3 here, and
            // wave2 draws 1 to 5.
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstanceObstacle_Package(6);
                break;
        }
    }

    /// <summary>
    /// Same last-third placement as wave1, then a row of 1 to 5 POLEAX objects. There is no index 0
    /// and InstancePackage draws 1 to 5, so this wave never leaves an empty stretch.
    /// </summary>
    private void InstanceLevelEasyWave3()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + 2 * (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 1:
                InstanceObstacleRiu(1);
                break;
            case 2:
                InstanceObstacleRiu(2);
                break;
            case 3:
                InstanceObstacleRiu(3);
                break;
            case 4:
                InstanceObstacleRiu(4);
                break;
            case 5:
                InstanceObstacleRiu(5);
                break;
        }
    }

    /// <summary>
    /// Draws no position, because InstaceRangCua derives its own from the player's distance and the
    /// game speed. InstancePackage draws 1 to 4, so every case is covered.
    /// </summary>
    private void InstanceLevelEasyWave4()
    {
        switch (index_package)
        {
            case 1:
                InstaceRangCua(1);
                break;
            case 2:
                InstaceRangCua(2);
                break;
            case 3:
                InstaceRangCua(3);
                break;
            case 4:
                InstaceRangCua(4);
                break;
        }
    }

    /// <summary>
    /// On the first call after isNext is set, fires 18 IMP_DARTS objects 0.9 seconds apart (about
    /// 16.2 seconds in all) at random heights just behind the spawn marker. Either way, it ends by
    /// pushing the end marker 3 units past the marker.
    /// </summary>
    private IEnumerator InstanceLevelEasyWave5()
    {
        // StartCoroutine runs the body up to its first yield at once. While the burst waits, the
        // end marker is still behind, so Update starts another copy on the next frame. That copy
        // sees isNext false and immediately pushes the end marker 3 units ahead, and this repeats
        // every 3 units of marker travel.
        if (isNext)
        {
            isNext = false;
            for (int i = 0; i < 18; i++)
            {
                // The height range of -2.2 to 0.4 is shared with InstacePhiTieu and InstanceDart,
                // so all darts and lances come in at the same band of heights.
                float height = Random.Range(-2.2f, 0.4f);
                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.IMP_DARTS);
                posTmp.x = TransformController.pointRtransform.position.x - 0.7f;
                posTmp.y = height;
                posTmp.z = 0;
                go.transform.position = posTmp;
                go.SetActive(true);
                // Setting the parent after positioning keeps the world position and then carries
                // the dart along with the marker.
                go.transform.parent = TransformController.pointRtransform;
                // go is fetched again at the top of each pass, so other builders reassigning it
                // during this wait do not change the next dart.
                yield return new WaitForSeconds(.9f);
            }
        }

        // Reached immediately when isNext is false, and after the 18th dart otherwise. A burst
        // started near the end of wave5 keeps firing into whatever wave follows, since nothing
        // stops the coroutine.
        posX_start = TransformController.pointRtransform.position.x + 3f;
        end_posPackage = posX_start;
    }

    /// <summary>
    /// Easy wave6 always launches a lance with its warning, without drawing an index or a position.
    /// </summary>
    private void InstanceLevelEasyWave6()
    {
        InstanceDart();
    }

    /// <summary>
    /// Places 1 to 4 SAW_BLADE objects, with consecutive columns 1.8 apart at height -1.44. Each
    /// row is either a plain row in one orientation or a mixed layout of upright and vertically
    /// mirrored saws.
    /// </summary>
    private void InstaceRangCua(int index)
    {
        // The x depends on how long the player needs to reach the previous end at the current
        // speed. Example: end 20, player at 10 and speed 5 give 2 time units, so posX_instance is
        // 20 + 2*3 + 3 = 29. This value replaces whatever a caller drew before calling in.
        float temp = end_posPackage - TransformController.playerTransform.position.x;
        float timeInstance = temp / GameManager.Instance.gameSpeed;
        posX_instance = end_posPackage + timeInstance * 3.0f + 3;

        switch (index)
        {
            case 1:
                InstanceRangCuaDefault(1);
                break;
            case 2:
                // butTat is declared in this section but also assigned in the index 3 and 4
                // sections, which compiles because all sections of one switch share a scope.
                // Moving this declaration breaks those sections. Range(1, 4) gives 1, 2 or 3, each
                // with chance 1/3.
                int butTat = Random.Range(1, 4);
                switch (butTat)
                {
                    case 1:
                        InstanceRangCuaDefault(2);
                        break;
                    // Two saws at the same x, the second mirrored vertically, so one spot is
                    // covered in both orientations.
                    case 2:
                        for (int i = 0; i < index; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SAW_BLADE);
                            if (i == 0)
                            {
                                posTmp.x = posX_instance;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                go.SetActive(true);
                            }
                            else
                            {
                                posTmp.x = posX_instance;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                // Mirroring negates the y scale the pooled object currently has,
                                // and the new scale takes its z from posTmp.
                                posTmp.x = go.transform.localScale.x;
                                posTmp.y = -go.transform.localScale.y;
                                go.transform.localScale = posTmp;
                                go.SetActive(true);
                            }
                        }

                        break;
                    // Like the layout above, but the mirrored saw sits 1.8 further along.
                    case 3:

                        for (int i = 0; i < index; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SAW_BLADE);
                            if (i == 0)
                            {
                                posTmp.x = posX_instance + 1.8f * i;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                go.SetActive(true);
                            }
                            else
                            {
                                posTmp.x = posX_instance + 1.8f * i;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                posTmp.x = go.transform.localScale.x;
                                posTmp.y = -go.transform.localScale.y;
                                go.transform.localScale = posTmp;
                                go.SetActive(true);
                            }
                        }

                        break;
                }

                break;
            case 3:
                // Only two layouts exist for three saws, so the plain row and the mixed row are
                // equally likely.
                butTat = Random.Range(1, 3);
                switch (butTat)
                {
                    case 1:
                        InstanceRangCuaDefault(3);
                        break;
                    // Three saws at 0, 1.8 and 3.6 past posX_instance, with only the last one
                    // mirrored.
                    case 2:
                        for (int i = 0; i < index; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SAW_BLADE);
                            if (i == 2)
                            {
                                posTmp.x = posX_instance + 1.8f * i;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                posTmp.x = go.transform.localScale.x;
                                posTmp.y = -go.transform.localScale.y;
                                go.transform.localScale = posTmp;
                                go.SetActive(true);
                            }
                            else
                            {
                                posTmp.x = posX_instance + 1.8f * i;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                go.SetActive(true);
                            }
                        }

                        break;
                }

                break;
            case 4:
                butTat = Random.Range(1, 3);
                switch (butTat)
                {
                    case 1:
                        InstanceRangCuaDefault(4);
                        break;
                    // Four saws in two columns. i 0 and 1 stand upright at 0 and 1.8, and i 2 and
                    // 3 are mirrored at the same two x values.
                    case 2:
                        for (int i = 0; i < index; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SAW_BLADE);
                            if (i == 0 || i == 1)
                            {
                                posTmp.x = posX_instance + 1.8f * i;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                go.SetActive(true);
                            }
                            else if (i == 2 || i == 3)
                            {
                                // j maps i 2 and 3 back onto the first and second columns.
                                int j = (i == 2) ? 0 : 1;
                                posTmp.x = posX_instance + 1.8f * j;
                                posTmp.y = -1.44f;
                                go.transform.position = posTmp;
                                posTmp.x = go.transform.localScale.x;
                                posTmp.y = -go.transform.localScale.y;
                                go.transform.localScale = posTmp;
                                go.SetActive(true);
                            }
                        }

                        break;
                }

                break;
        }

        // Worked example: index 3 with posX_instance 29 and offset 1 gives posX_start 30 and
        // end_posPackage 30 + 2*1.8 = 33.6, while the saws stand at 29, 30.8 and 32.6.
        posX_start = posX_instance + offset;
        end_posPackage = posX_start + (index - 1) * 1.8f;
    }

    /// <summary>
    /// Places index saws 1.8 apart. All stand upright when Up is 0, and all are mirrored when Up is
    /// 1.
    /// </summary>
    private void InstanceRangCuaDefault(int index)
    {
        // Range(0, 2) gives 0 or 1 with equal chance.
        Up = Random.Range(0, 2);
        switch (Up)
        {
            case 0:
                for (int i = 0; i < index; i++)
                {
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SAW_BLADE);
                    posTmp.x = posX_instance + 1.8f * i;
                    posTmp.y = -1.44f;
                    go.transform.position = posTmp;
                    go.SetActive(true);
                }

                break;
            case 1:
                for (int i = 0; i < index; i++)
                {
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SAW_BLADE);
                    posTmp.x = posX_instance + 1.8f * i;
                    posTmp.y = -1.44f;
                    go.transform.position = posTmp;
                    posTmp.x = go.transform.localScale.x;
                    posTmp.y = -go.transform.localScale.y;
                    go.transform.localScale = posTmp;
                    go.SetActive(true);
                }

                break;
        }
    }

    /// <summary>
    /// Lays index POLEAX objects with spacing set by the tier: 5 for Easy, 4.5 for Medium and 4 for
    /// Hard, so harder tiers pack them closer together.
    /// </summary>
    private void InstanceObstacleRiu(int index)
    {
        for (int i = 0; i < index; i++)
        {
            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.POLEAX);
            // The spacing follows levelWave, which during a bonus band is the tier that ran before
            // it.
            switch (levelWave)
            {
                case LevelWave.Easy:
                    posTmp.x = posX_instance + 5f * i;
                    break;
                case LevelWave.Medium:
                    posTmp.x = posX_instance + 4.5f * i;
                    break;
                case LevelWave.Hard:
                    posTmp.x = posX_instance + 4f * i;
                    break;
            }

            // Easy wave3 puts every poleax at the top height of 2.9. Everywhere else, each poleax
            // is placed independently at the top or at -3 with a mirrored scale.
            if (levelWave == LevelWave.Easy && wave == Wave.wave3)
            {
                posTmp.y = 2.9f;
                go.transform.position = posTmp;
            }
            else
            {
                // This local x hides the float field x inside the loop, so the field is left
                // untouched.
                int x = Random.Range(0, 2);
                if (x == 0)
                {
                    posTmp.y = 2.9f;
                    go.transform.position = posTmp;
                }
                else
                {
                    posTmp.y = -3f;
                    go.transform.position = posTmp;
                    // A bottom poleax gets the absolute scale (1, -1, posTmp.z) rather than a
                    // negated copy. The top branch leaves the pooled object's scale as it is.
                    posTmp.x = 1f;
                    posTmp.y = -1f;
                    go.transform.localScale = posTmp;
                }
            }

            go.SetActive(true);
        }

        // Worked example in Medium with index 3 and posX_instance 30: poleaxes at 30, 34.5 and 39,
        // and end_posPackage 39, the position of the last one.
        posX_start = posX_instance;
        switch (levelWave)
        {
            case LevelWave.Easy:
                end_posPackage = posX_start + (index - 1) * 5f;
                break;
            case LevelWave.Medium:
                end_posPackage = posX_start + (index - 1) * 4.5f;
                break;
            case LevelWave.Hard:
                end_posPackage = posX_start + (index - 1) * 4f;
                break;
        }
    }

    /// <summary>
    /// Builds a row of package objects (1 to 6), 0.6 apart at height -1.44, from the GLASS, KNIFE
    /// and SKULLCAP pools, with the mix picked at random per call. Up is drawn once, so the whole
    /// row shares one orientation, and the same shrink rule is checked for every object.
    /// posX_instance and index_package must already be set by the caller.
    /// </summary>
    private void InstanceObstacle_Package(int package)
    {
        // Range(1, 3) gives 1 or 2. The switches below treat 1 as upright and every other value as
        // mirrored.
        Up = Random.Range(1, 3);
        switch (package)
        {
            // One object. rd picks one of five kinds, each with chance 1/5.
            case 1:
                rd = Random.Range(1, 6);
                switch (rd)
                {
                    case 1:
                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                        break;
                    case 2:
                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                        break;
                    case 3:
                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_1);
                        break;
                    case 4:
                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_2);
                        break;
                    case 5:
                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_2);
                        break;
                }

                posTmp.x = posX_instance;
                posTmp.y = -1.44f;
                go.transform.position = posTmp;

                switch (Up)
                {
                    case 1:
                        // Shrink rule, repeated for every object in this method. In Easy wave2, in
                        // Medium wave1 when index_package is 7 or more, in Medium wave6, and in
                        // Hard waves 1 to 3, the object's scale is set to (0.3, 0.1, posTmp.z)
                        // before any flip. In Easy wave1 and the other Medium waves, the pooled
                        // scale is kept.
                        if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                            levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                            levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                            levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                        {
                            posTmp.x = 0.3f;
                            posTmp.y = 0.1f;
                            go.transform.localScale = posTmp;
                        }

                        break;
                    default:
                        if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                            levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                            levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                            levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                        {
                            posTmp.x = 0.3f;
                            posTmp.y = 0.1f;
                            go.transform.localScale = posTmp;
                        }

                        // The flip reads the scale back from the object. A shrunk object becomes
                        // (0.3, -0.1), and an unshrunk one keeps its x scale with its y negated.
                        posTmp.x = go.transform.localScale.x;
                        posTmp.y = -go.transform.localScale.y;
                        go.transform.localScale = posTmp;
                        break;
                }

                // Activation comes last, after position and scale are final.
                go.SetActive(true);
                break;
            // Pairs, in one of five kinds with chance 1/5 each: two glass mixes chosen by x, knife
            // mixes chosen by y, or two of KNIFE_1, KNIFE_2 or SKULLCAP_2.
            case 2:
                rd = Random.Range(1, 6);
                switch (rd)
                {
                    case 1:
                        // The locals x and y in these sections hide the float fields x and y. They
                        // only choose the order of the pair.
                        int x = Random.Range(1, 3);
                        for (int i = 0; i < 2; i++)
                        {
                            // x 1 gives GLASS_1 then GLASS_3, and x 2 gives GLASS_3 then GLASS_2.
                            switch (x)
                            {
                                case 1:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                                    }
                                    else
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    break;
                                case 2:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }
                                    else
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    break;
                            }

                            // Object i sits 0.6 * i past posX_instance, so a pair spans 0.6.
                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 2:
                        int y = Random.Range(1, 3);
                        for (int i = 0; i < 2; i++)
                        {
                            // y 1 gives two KNIFE_3, and y 2 gives KNIFE_4 then KNIFE_3.
                            switch (y)
                            {
                                case 1:
                                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    break;
                                case 2:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }
                                    else
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    break;
                            }

                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 3:
                        // Two KNIFE_1 side by side.
                        for (int i = 0; i < 2; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_1);
                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 4:
                        // Two KNIFE_2 side by side.
                        for (int i = 0; i < 2; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_2);
                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 5:
                        // Two SKULLCAP_2 side by side.
                        for (int i = 0; i < 2; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_2);
                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                }

                break;
            // Triples come in only four kinds, since Range(1, 5) gives 1 to 4, so each kind has
            // chance 1/4.
            case 3:
                rd = Random.Range(1, 5);
                switch (rd)
                {
                    case 1:
                        // x picks one of four glass orders. For example, x 1 gives GLASS_2,
                        // GLASS_3, GLASS_2, and x 3 gives GLASS_1, GLASS_2, GLASS_3.
                        int x = Random.Range(1, 5);
                        for (int i = 0; i < 3; i++)
                        {
                            switch (x)
                            {
                                case 1:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    break;
                                case 2:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                                    }

                                    break;
                                case 3:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    break;
                                case 4:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    break;
                            }

                            // A triple spans 1.2, from posX_instance to posX_instance + 2 * 0.6.
                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 2:
                        // y 1 and y 3 both give three KNIFE_3, so half of the knife triples are
                        // that row. y 2 gives KNIFE_4, KNIFE_2, KNIFE_4, and y 4 gives KNIFE_3,
                        // KNIFE_4, KNIFE_3.
                        int y = Random.Range(1, 5);
                        for (int i = 0; i < 3; i++)
                        {
                            switch (y)
                            {
                                case 1:
                                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    break;
                                case 2:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_2);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }

                                    break;
                                case 3:
                                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    break;
                                case 4:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    break;
                            }

                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 3:
                        // Three KNIFE_3 in a row, the same row that knife triples with y 1 or 3
                        // give.
                        for (int i = 0; i < 3; i++)
                        {
                            PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 4:
                        // z picks between two alternating skullcap orders: SKULLCAP_2, 1, 2 or
                        // SKULLCAP_1, 2, 1.
                        int z = Random.Range(1, 3);
                        for (int i = 0; i < 3; i++)
                        {
                            switch (z)
                            {
                                case 1:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_2);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_1);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_2);
                                    }

                                    break;
                                case 2:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_1);
                                    }
                                    else if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_2);
                                    }
                                    else if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.SKULLCAP_1);
                                    }

                                    break;
                            }

                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                }

                break;
            // Rows of four come only as glass mixes or knife mixes, each with chance 1/2.
            case 4:
                rd = Random.Range(1, 3);
                switch (rd)
                {
                    case 1:
                        int x = Random.Range(1, 5);
                        // Separate ifs rather than else-ifs still fetch exactly one object per
                        // pass, since i has a single value in each pass.
                        for (int i = 0; i < 4; i++)
                        {
                            // x picks one of four glass orders. For example, x 1 gives GLASS_3, 2,
                            // 2, 3 and x 4 gives GLASS_1, 3, 3, 1.
                            switch (x)
                            {
                                case 1:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    if (i == 3)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    break;
                                case 2:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    if (i == 3)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    break;
                                case 3:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                                    }

                                    if (i == 3)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    break;
                                case 4:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                                    }

                                    if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                                    }

                                    if (i == 3)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                                    }

                                    break;
                            }

                            // A row of four spans 1.8, the same length as two saw columns.
                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                    case 2:
                        int y = Random.Range(1, 5);
                        for (int i = 0; i < 4; i++)
                        {
                            // y 1 and y 2 alternate KNIFE_3 and KNIFE_4 in opposite orders, y 3
                            // gives KNIFE_3, 4, 4, 3, and y 4 gives four KNIFE_4.
                            switch (y)
                            {
                                case 1:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }

                                    if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    if (i == 3)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }

                                    break;
                                case 2:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }

                                    if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }

                                    if (i == 3)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    break;
                                case 3:
                                    if (i == 0)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    if (i == 1)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }

                                    if (i == 2)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    }

                                    if (i == 3)
                                    {
                                        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_3);
                                    }

                                    break;
                                case 4:
                                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.KNIFE_4);
                                    break;
                            }

                            posTmp.x = posX_instance + 0.6f * i;
                            posTmp.y = -1.44f;
                            go.transform.position = posTmp;
                            switch (Up)
                            {
                                case 1:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    break;
                                default:
                                    if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                        levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                        levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                                    {
                                        posTmp.x = 0.3f;
                                        posTmp.y = 0.1f;
                                        go.transform.localScale = posTmp;
                                    }

                                    posTmp.x = go.transform.localScale.x;
                                    posTmp.y = -go.transform.localScale.y;
                                    go.transform.localScale = posTmp;
                                    break;
                            }

                            go.SetActive(true);
                        }

                        break;
                }

                break;
            // Rows of five are always glass, in one of four orders chosen by type.
            case 5:
                // type is declared in this section and reused by the package 6 section, since both
                // sit in one switch block. Moving this declaration breaks that section.
                int type = Random.Range(1, 5);
                for (int i = 0; i < 5; i++)
                {
                    // For example, type 1 gives GLASS_1, 2, 3, 2, 1 and type 4 gives GLASS_3, 1,
                    // 2, 3, 3.
                    switch (type)
                    {
                        case 1:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            break;
                        case 2:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            break;
                        case 3:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            break;
                        case 4:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            break;
                    }

                    posTmp.x = posX_instance + 0.6f * i;
                    posTmp.y = -1.44f;
                    go.transform.position = posTmp;
                    switch (Up)
                    {
                        case 1:
                            if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                            {
                                posTmp.x = 0.3f;
                                posTmp.y = 0.1f;
                                go.transform.localScale = posTmp;
                            }

                            break;
                        default:
                            if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                            {
                                posTmp.x = 0.3f;
                                posTmp.y = 0.1f;
                                go.transform.localScale = posTmp;
                            }

                            posTmp.x = go.transform.localScale.x;
                            posTmp.y = -go.transform.localScale.y;
                            go.transform.localScale = posTmp;
                            break;
                    }

                    go.SetActive(true);
                }

                break;
            // Rows of six are always glass. Only Medium waves draw this case, through index 6 in
            // waves 1 to 5 or index 13 in wave6.
            case 6:
                type = Random.Range(1, 5);
                for (int i = 0; i < 6; i++)
                {
                    switch (type)
                    {
                        case 1:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 5)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            break;
                        case 2:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 5)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            break;
                        case 3:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 5)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            break;
                        case 4:
                            if (i == 0)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            if (i == 1)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 2)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 3)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_1);
                            }

                            if (i == 4)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_2);
                            }

                            if (i == 5)
                            {
                                PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.GLASS_3);
                            }

                            break;
                    }

                    // A row of six spans 3.0, from posX_instance to posX_instance + 5 * 0.6.
                    posTmp.x = posX_instance + 0.6f * i;
                    posTmp.y = -1.44f;
                    go.transform.position = posTmp;
                    switch (Up)
                    {
                        case 1:
                            if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                            {
                                posTmp.x = 0.3f;
                                posTmp.y = 0.1f;
                                go.transform.localScale = posTmp;
                            }

                            break;
                        default:
                            if (levelWave == LevelWave.Easy && wave == Wave.wave2 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave1 && index_package >= 7 ||
                                levelWave == LevelWave.Medium && wave == Wave.wave6 ||
                                levelWave == LevelWave.Hard && (wave == Wave.wave1 || wave == Wave.wave2 || wave == Wave.wave3))
                            {
                                posTmp.x = 0.3f;
                                posTmp.y = 0.1f;
                                go.transform.localScale = posTmp;
                            }

                            posTmp.x = go.transform.localScale.x;
                            posTmp.y = -go.transform.localScale.y;
                            go.transform.localScale = posTmp;
                            break;
                    }

                    go.SetActive(true);
                }

                break;
        }

        // The end marker sits on the last object. Example: package 4 starting at 16 puts objects
        // at 16, 16.6, 17.2 and 17.8, and end_posPackage becomes 17.8.
        posX_start = posX_instance;
        end_posPackage = posX_start + (package - 1) * 0.6f;
    }

    /// <summary>
    /// Medium waves draw from the middle third of the window. With x 12 and y 18 the draw is 14 to
    /// 16, which is 2 units nearer than Easy's 16 to 18. InstancePackage draws 0 to 11: 0 is an
    /// empty stretch, 1 to 6 are rows of that size, and 7 to 11 repeat rows 1 to 5.
    /// </summary>
    private void InstanceLevelMediumWave1()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            // Index 0 only moves the markers, leaving a stretch with nothing in it, with chance
            // 1/12 in this wave.
            case 0:
                posX_start = posX_instance;
                end_posPackage = posX_start;
                break;
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstanceObstacle_Package(6);
                break;
            // Indices 7 to 11 repeat rows 1 to 5, but index_package at 7 or more meets the Medium
            // wave1 shrink rule in InstanceObstacle_Package, so these rows come out small.
            case 7:
                InstanceObstacle_Package(1);
                break;
            case 8:
                InstanceObstacle_Package(2);
                break;
            case 9:
                InstanceObstacle_Package(3);
                break;
            case 10:
                InstanceObstacle_Package(4);
                break;
            case 11:
                InstanceObstacle_Package(5);
                break;
        }
    }

    /// <summary>
    /// Index 0 is an empty stretch, 1 to 6 are object rows at normal scale, and 7 to 11 are poleax
    /// rows of 1 to 5, spaced 4.5 apart in this tier and placed from the same middle-third draw.
    /// </summary>
    private void InstanceLevelMediumWave2()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 0:
                posX_start = posX_instance;
                end_posPackage = posX_start;
                break;
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstanceObstacle_Package(6);
                break;
            case 7:
                InstanceObstacleRiu(1);
                break;
            case 8:
                InstanceObstacleRiu(2);
                break;
            case 9:
                InstanceObstacleRiu(3);
                break;
            case 10:
                InstanceObstacleRiu(4);
                break;
            case 11:
                InstanceObstacleRiu(5);
                break;
        }
    }

    /// <summary>
    /// Index 0 is an empty stretch, 1 to 6 are object rows, and 7 to 9 are saw rows of 1 to 3
    /// columns. InstancePackage draws 0 to 9, so saws come up 3 times in 10.
    /// </summary>
    private void InstanceLevelMediumWave3()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 0:
                posX_start = posX_instance;
                end_posPackage = posX_start;
                break;
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstanceObstacle_Package(6);
                break;
            // InstaceRangCua sets posX_instance again from the player's distance and the game
            // speed, so the saw position follows that calculation.
            case 7:
                posX_instance = x + 2 * (y - x) / 3 + Random.Range(0f, (y - x) / 3);
                InstaceRangCua(1);
                break;
            case 8:
                posX_instance = x + 2 * (y - x) / 3 + Random.Range(0f, (y - x) / 3);
                InstaceRangCua(2);
                break;
            case 9:
                posX_instance = x + 2 * (y - x) / 3 + Random.Range(0f, (y - x) / 3);
                InstaceRangCua(3);
                break;
        }
    }

    /// <summary>
    /// Index 0 is an empty stretch and 1 to 6 are object rows. 7 to 9 each fire one IMP_DARTS from
    /// behind the marker, so 3 in 10 picks give a dart.
    /// </summary>
    private void InstanceLevelMediumWave4()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 0:
                posX_start = posX_instance;
                end_posPackage = posX_start;
                break;
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstanceObstacle_Package(6);
                break;
            case 7:
                // A dart pushes the end marker only 5 units past the spawn marker, so the next
                // pick follows shortly after.
                InstacePhiTieu();
                break;
            case 8:
                InstacePhiTieu();
                break;
            case 9:
                InstacePhiTieu();
                break;
        }
    }

    /// <summary>
    /// Index 0 is an empty stretch and 1 to 6 are object rows. 7 to 10 each launch a lance with a
    /// warning, so 4 in 11 picks give a lance; InstanceDart places it from the end marker and the
    /// game speed rather than from posX_instance.
    /// </summary>
    private void InstanceLevelMediumWave5()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 0:
                posX_start = posX_instance;
                end_posPackage = posX_start;
                break;
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstanceObstacle_Package(6);
                break;
            case 7:
                InstanceDart();
                break;
            case 8:
                InstanceDart();
                break;
            case 9:
                InstanceDart();
                break;
            case 10:
                InstanceDart();
                break;
        }
    }

    /// <summary>
    /// InstancePackage draws 7 to 18 for this wave, so the cases are shifted: 7 is the empty
    /// stretch, 8 to 13 are rows of 1 to 6, and 14 to 18 are poleax rows of 1 to 5. Every object
    /// row here meets the Medium wave6 shrink rule.
    /// </summary>
    private void InstanceLevelMediumWave6()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + (y - x) / 3 + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 7:
                posX_start = posX_instance;
                end_posPackage = posX_start;
                break;
            case 8:
                InstanceObstacle_Package(1);
                break;
            case 9:
                InstanceObstacle_Package(2);
                break;
            case 10:
                InstanceObstacle_Package(3);
                break;
            case 11:
                InstanceObstacle_Package(4);
                break;
            case 12:
                InstanceObstacle_Package(5);
                break;
            case 13:
                InstanceObstacle_Package(6);
                break;
            case 14:
                InstanceObstacleRiu(1);
                break;
            case 15:
                InstanceObstacleRiu(2);
                break;
            case 16:
                InstanceObstacleRiu(3);
                break;
            case 17:
                InstanceObstacleRiu(4);
                break;
            case 18:
                InstanceObstacleRiu(5);
                break;
        }
    }

    /// <summary>
    /// Launches an IMP_LANCE at a random height well ahead, and puts a BOARD_1 warning at the same
    /// height 3 units behind the marker. It then links the two through SetParticalFalse, plays the
    /// notice sound, and holds the next build until the marker has moved 6 units.
    /// </summary>
    private void InstanceDart()
    {
        // The lance x grows with the time the player needs to reach the previous end. Example: end
        // 20, player at 10 and speed 5 give 2, so x = 20 + 2*18 + 6 = 62. A higher game speed from
        // bonus windows brings lances closer.
        float temp = end_posPackage - TransformController.playerTransform.position.x;
        float timeInstance = temp / GameManager.Instance.gameSpeed;
        posTmp.x = end_posPackage + timeInstance * 18.0f + 6;
        float height = Random.Range(-2.2f, 0.4f);
        // The lance is not parented, so it stays at its world position, while the warning below is
        // parented to the marker and travels with it.
        PoolManager.Instance.GetPool(ref phiTieu, PoolManager.TypeObjectPool.IMP_LANCE);
        posTmp.y = height;
        posTmp.z = 0;
        phiTieu.transform.position = posTmp;
        phiTieu.SetActive(true);

        PoolManager.Instance.GetPool(ref batAlert, PoolManager.TypeObjectPool.BOARD_1);
        posTmp.x = TransformController.pointRtransform.position.x - 3f;
        // The warning shares the lance's height, so it shows the lane the lance is in.
        posTmp.y = height;
        posTmp.z = 0;
        batAlert.transform.position = posTmp;
        batAlert.transform.parent = TransformController.pointRtransform;
        batAlert.SetActive(true);

        // Passes the lance to the warning's SetParticalFalse component, so BOARD_1 objects from
        // the pool must carry that component.
        batAlert.GetComponent<SetParticalFalse>().phiTieu = phiTieu;
        AudioController.PlayEfxClip("SoundNotice");
        // The next build is timed from the spawn marker, not from the lance, whose x can be far
        // past this point.
        posX_start = TransformController.pointRtransform.position.x + 6f;
        end_posPackage = posX_start;
    }

    /// <summary>
    /// Fires one IMP_DARTS from just behind the marker at a random height, parented to the marker
    /// like the wave5 burst, and holds the next build until the marker has moved 5 units.
    /// </summary>
    private void InstacePhiTieu()
    {
        float height = Random.Range(-2.2f, 0.4f);
        PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.IMP_DARTS);
        posTmp.x = TransformController.pointRtransform.position.x - 0.7f;
        posTmp.y = height;
        posTmp.z = 0;
        go.transform.position = posTmp;
        go.SetActive(true);
        go.transform.parent = TransformController.pointRtransform;

        posX_start = TransformController.pointRtransform.position.x + 5f;
        end_posPackage = posX_start;
    }

    /// <summary>
    /// Hard waves draw from the first third of the window, right after distaceSafe: x 12 and y 18
    /// give 12 to 14. There is no empty stretch in Hard. Here 1 to 5 are object rows, which meet
    /// the Hard wave1 shrink rule, and 6 to 8 are saw rows of 1 to 3.
    /// </summary>
    private void InstanceLevelHardWave1()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                // Saw rows take their own x in InstaceRangCua rather than the draw above.
                InstaceRangCua(1);
                break;
            case 7:
                InstaceRangCua(2);
                break;
            case 8:
                InstaceRangCua(3);
                break;
        }
    }

    /// <summary>
    /// 1 to 5 are shrunk object rows, and 6 to 8 each fire a single IMP_DARTS. InstancePackage
    /// draws 1 to 8, so darts come up 3 times in 8.
    /// </summary>
    private void InstanceLevelHardWave2()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstacePhiTieu();
                break;
            case 7:
                InstacePhiTieu();
                break;
            case 8:
                InstacePhiTieu();
                break;
        }
    }

    /// <summary>
    /// 1 to 5 are shrunk object rows, and 6 to 8 each launch a lance with a warning, 3 times in 8.
    /// </summary>
    private void InstanceLevelHardWave3()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 1:
                InstanceObstacle_Package(1);
                break;
            case 2:
                InstanceObstacle_Package(2);
                break;
            case 3:
                InstanceObstacle_Package(3);
                break;
            case 4:
                InstanceObstacle_Package(4);
                break;
            case 5:
                InstanceObstacle_Package(5);
                break;
            case 6:
                InstanceDart();
                break;
            case 7:
                InstanceDart();
                break;
            case 8:
                InstanceDart();
                break;
        }
    }

    /// <summary>
    /// Poleax rows of 1 to 5, spaced 4 apart in this tier, or saw rows of 1 to 3. No branch uses
    /// InstanceObstacle_Package, so the shrink rule never applies in this wave.
    /// </summary>
    private void InstanceLevelHardWave4()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 1:
                InstanceObstacleRiu(1);
                break;
            case 2:
                InstanceObstacleRiu(2);
                break;
            case 3:
                InstanceObstacleRiu(3);
                break;
            case 4:
                InstanceObstacleRiu(4);
                break;
            case 5:
                InstanceObstacleRiu(5);
                break;
            case 6:
                InstaceRangCua(1);
                break;
            case 7:
                InstaceRangCua(2);
                break;
            case 8:
                InstaceRangCua(3);
                break;
        }
    }

    /// <summary>
    /// Poleax rows of 1 to 5 spaced 4 apart, or a lance with a warning for 6 to 8, 3 times in 8.
    /// </summary>
    private void InstanceLevelHardWave5()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 1:
                InstanceObstacleRiu(1);
                break;
            case 2:
                InstanceObstacleRiu(2);
                break;
            case 3:
                InstanceObstacleRiu(3);
                break;
            case 4:
                InstanceObstacleRiu(4);
                break;
            case 5:
                InstanceObstacleRiu(5);
                break;
            case 6:
                InstanceDart();
                break;
            case 7:
                InstanceDart();
                break;
            case 8:
                InstanceDart();
                break;
        }
    }

    /// <summary>
    /// InstancePackage draws 1 to 6 here, giving saw rows with chance 1/2, a single dart with
    /// chance 1/6 and a lance with chance 1/3. Each of these builders works out its own position
    /// rather than reading the posX_instance drawn above.
    /// </summary>
    private void InstanceLevelHardWave6()
    {
        x = end_posPackage + distaceSafe;
        y = end_posPackage + offsetX;
        posX_instance = x + Random.Range(0f, (y - x) / 3);
        switch (index_package)
        {
            case 1:
                InstaceRangCua(1);
                break;
            case 2:
                InstaceRangCua(2);
                break;
            case 3:
                InstaceRangCua(3);
                break;
            case 4:
                InstacePhiTieu();
                break;
            case 5:
                InstanceDart();
                break;
            case 6:
                InstanceDart();
                break;
        }
    }

    /// <summary>
    /// Dispatch table from tier and wave to a random index range and a builder. Random.Range with
    /// int bounds excludes the upper bound, so Range(0, 4) gives 0 to 3. The index is set before
    /// the builder runs because the builders switch on it and InstanceObstacle_Package reads it for
    /// the shrink rule.
    /// </summary>
    private void InstancePackage()
    {
        // Wave.Bonus has no branch in any tier, so nothing is built while a bonus band holds even
        // though Update keeps calling in.
        switch (levelWave)
        {
            case LevelWave.Easy:
                switch (wave)
                {
                    case Wave.wave1:
                        // One in four Easy wave1 picks is the empty stretch at index 0.
                        index_package = Random.Range(0, 4);
                        InstanceLevelEasyWave1();
                        break;
                    case Wave.wave2:
                        index_package = Random.Range(1, 6);
                        InstanceLevelEasyWave1();
                        break;
                    case Wave.wave3:
                        index_package = Random.Range(1, 6);
                        InstanceLevelEasyWave3();
                        break;
                    case Wave.wave4:
                        index_package = Random.Range(1, 5);
                        InstanceLevelEasyWave4();
                        break;
                    case Wave.wave5:
                        // Easy wave5 and wave6 leave index_package at its last value, and neither
                        // of their builders reads it.
                        StartCoroutine(InstanceLevelEasyWave5());
                        break;
                    case Wave.wave6:
                        InstanceLevelEasyWave6();
                        break;
                }

                break;
            case LevelWave.Medium:
                switch (wave)
                {
                    case Wave.wave1:
                        // Medium waves 1 and 2 draw 0 to 11, so each of the 12 cases has chance
                        // 1/12.
                        index_package = Random.Range(0, 12);
                        InstanceLevelMediumWave1();
                        break;
                    case Wave.wave2:
                        index_package = Random.Range(0, 12);
                        InstanceLevelMediumWave2();
                        break;
                    case Wave.wave3:
                        index_package = Random.Range(0, 10);
                        InstanceLevelMediumWave3();
                        break;
                    case Wave.wave4:
                        index_package = Random.Range(0, 10);
                        InstanceLevelMediumWave4();
                        break;
                    case Wave.wave5:
                        index_package = Random.Range(0, 11);
                        InstanceLevelMediumWave5();
                        break;
                    case Wave.wave6:
                        // Starts at 7 to match the shifted cases in InstanceLevelMediumWave6.
                        index_package = Random.Range(7, 19);
                        InstanceLevelMediumWave6();
                        break;
                }

                break;
            case LevelWave.Hard:
                switch (wave)
                {
                    case Wave.wave1:
                        index_package = Random.Range(1, 9);
                        InstanceLevelHardWave1();
                        break;
                    case Wave.wave2:
                        index_package = Random.Range(1, 9);
                        InstanceLevelHardWave2();
                        break;
                    case Wave.wave3:
                        index_package = Random.Range(1, 9);
                        InstanceLevelHardWave3();
                        break;
                    case Wave.wave4:
                        index_package = Random.Range(1, 9);
                        InstanceLevelHardWave4();
                        break;
                    case Wave.wave5:
                        index_package = Random.Range(1, 9);
                        InstanceLevelHardWave5();
                        break;
                    case Wave.wave6:
                        // Range(1, 7) gives 1 to 6, matching the six cases of Hard wave6.
                        index_package = Random.Range(1, 7);
                        InstanceLevelHardWave6();
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Only the clock returns to 0; check is not touched, so the clock direction comes from
    /// whatever check already holds.
    /// </summary>
    private void Reset()
    {
        time = 0;
    }

    /// <summary>
    /// Tiers in order of rising difficulty: each one draws positions closer to the previous group
    /// and spaces poleaxes tighter. CheckLevelWave selects one from the clock bands.
    /// </summary>
    public enum LevelWave
    {
        Easy,
        Medium,
        Hard
    }

    /// <summary>
    /// Six play waves per tier, plus Bonus, which CheckLevelWave sets without changing the tier and
    /// for which InstancePackage builds nothing.
    /// </summary>
    public enum Wave
    {
        wave1,
        wave2,
        wave3,
        wave4,
        wave5,
        wave6,
        Bonus,
    }
}
