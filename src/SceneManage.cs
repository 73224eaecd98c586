/*
 * Moves a first-person camera between fixed viewpoints from a scene object that persists across
 * scene loads, and keeps the direction pad in step with the camera. UiManager raises string
 * events. HandlePlayerPos reads PlayerPosID and the pressed direction to pick the next ID, sets
 * the camera Animator's CamMove integer, and locks the pad's Button components until a timer based
 * on an AnimationClip's length runs out. Every frame, Update hides the buttons its switch lists
 * for the current ID, while HandlePlayerPos shows all four again before each move. Sit and stand
 * slide the camera one unit down or up over two seconds, and HandleGui and hideshoeDbox drive the
 * inventory panel and dialogue box animators through references that Start looks up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Awake marks this GameObject DontDestroyOnLoad, so one instance, its position ID and its static
/// fields outlive scene loads, and Start runs only once.
/// </summary>
public class SceneManage : MonoBehaviour
{
    /// <summary>
    /// Current viewpoint ID. The values are state keys read by HandlePlayerPos and Update, not
    /// ordinal positions: from 1, up leads to 2; from 2, down leads to 21; from 21, up returns to
    /// 2. Start and the Shop restart set it back to 1.
    /// </summary>
    public int PlayerPosID = 1;
    /// <summary>
    /// Static, like the UI and animator references below, so there is one shared copy that other
    /// scripts can read as SceneManage.scene; Start assigns it.
    /// </summary>
    public static string scene;
	public static string level; 
    public static bool standing;
    public static Transform gui;
    public static Transform Dirgui;
  /// <summary>
  /// Loaded from Resources in Start. HandleGui puts InvntryHide on the inventory button while the
  /// panel is shown and InvntryShow while it is hidden.
  /// </summary>
  public static Sprite InvntryShow;
    public static Sprite InvntryHide;
	/// <summary>
	/// The four direction-pad RectTransforms. Update, enableallbtns, disableClick and enableClick
	/// all dereference them, and Update looks them up again whenever any of them compares equal to
	/// null, which Unity reports for an object destroyed with an old scene.
	/// </summary>
	private static RectTransform upbtn; 
	private static RectTransform downbtn;
    private static RectTransform rightbtn;
	private static RectTransform leftbtn;
    public static Button inventorybutton;
	/// <summary>
	/// HandlePlayerPos writes its CamMove integer on each move. The camera travels only when the
	/// value matches a transition condition in this Animator's controller.
	/// </summary>
	public static Animator CamPosAnimator;
    public static Animator InventoryPanel;
	public static Animator buttonblend;

    /// <summary>
    /// These clips are used only for their length, as timers in EnableButtonFterAnimation. This
    /// class never plays them, and the camera motion comes from CamPosAnimator. Every clip that a
    /// move branch passes must be assigned, or reading its length throws.
    /// </summary>
    public AnimationClip OneToTwo;
    public AnimationClip TwoToThree;
    public AnimationClip ThreeToFour;
    public AnimationClip threetoFive;
    public AnimationClip FiveToSix;
    public AnimationClip SixToSeven;
    public AnimationClip SevenToEight;
    public AnimationClip EightToNine;
    public AnimationClip NineToTen;
    public AnimationClip TenToEleven;
    public AnimationClip TenToTwo;
    public AnimationClip SixToTwelve;

    private static Transform seatpos1 ;
    private static Transform seatpos2 ;
    private static Transform seatpos3 ;
    private static Transform seatpos4 ;
    private static Transform seatpos5 ;
    private static Transform seatpos6 ;
    private static Transform seatpos7 ;
    private static Transform seatpos8 ;
    private static Transform seatpos9 ;
    private static Transform seatpos10 ;
    private static Transform seatpos11 ;
    private static Transform seatpos12 ;


    private float speed = 1.1f;
    private AudioSource musicplayer;
    public AudioClip shopmusic;
    /// <summary>
    /// Read and then flipped by hideshoeDbox. It starts false.
    /// </summary>
    public static bool DboxIn;
    public static Animator dboxAnim;

    private Transform standTransform;
    private Transform sitTransform;
    /// <summary>
    /// A field rather than a local, read by both camerasit and camerastand, so whichever of them
    /// started last sets the clock for both.
    /// </summary>
    private float startTime;
    private float journeyLenght;
    /// <summary>
    /// The camera Transform that the sit and stand coroutines move directly. It is also passed to
    /// them as their start argument.
    /// </summary>
    public static Transform mainCam;

   

    // Start is called before the first frame update
    void Start()
    { //Play Music
        // Needs a child named MP under Main Camera that carries an AudioSource. Transform.Find
        // returns null otherwise, and the chain throws here.
        musicplayer = GameObject.Find("Main Camera").transform.Find("MP").gameObject.GetComponent<AudioSource>();
        musicplayer.clip= shopmusic;
        musicplayer.Play();
        //Ensure that player begins in first position
             
            PlayerPosID =1;
        

        // define objects to be used in later sections
        print("shop scene start");
        //define scene we are using -in this case the tutorial scene
        scene = "tut";
        //define the Gui holder and the direction pad which gathers all the buttons we've Used
        gui = GameObject.Find("PlayerUi").transform;
        // The pad's parent. The sit and stand branches toggle all of its children, not only the
        // four buttons.
        Dirgui = gui.Find("dir");
        // define the buttons we will be using to control player location
        upbtn = (RectTransform)Dirgui.Find("UpBTN");
        downbtn = (RectTransform)Dirgui.Find("downBTN");
        rightbtn = (RectTransform)Dirgui.Find("rightBTN");
        leftbtn = (RectTransform)Dirgui.Find("LeftBTN");
        // The inventory panel and its button sit under PlayerUi too; the button's two sprites are
        // loaded by name.
        InventoryPanel = gui.Find("InventoryPanel").GetComponent<Animator>();
        inventorybutton = gui.Find("InventoryBTN").GetComponent<Button>();
        // Resources.Load returns null when no sprite of that name is in a Resources folder, and
        // HandleGui would then assign a null sprite.
        InvntryShow = Resources.Load<Sprite>("InvntryShow");
        InvntryHide = Resources.Load<Sprite>("InvntryHide");
        CamPosAnimator = GameObject.Find("Main Camera").transform.GetComponent<Animator>();
        // Sitting and standing move this camera.
        mainCam = GameObject.Find("Main Camera").transform;
      

        // Needs an object named dialogue with an Animator. hideshoeDbox drives its dial parameter.
        dboxAnim = GameObject.Find("dialogue").transform.GetComponent<Animator>();
        }

    void Awake()
    {
        // Because Start never runs again on this persisting object, the UI references it gathered
        // go stale when a new scene replaces PlayerUi. Update finds only the direction pad and its
        // buttons again.
        DontDestroyOnLoad(this.gameObject);
    }

    void restarted(string mes)
    {
        // Both ResetExit and RaycastTest feed this handler, and any message other than Shop is
        // ignored. Only the ID changes; the camera, the buttons and any running coroutines are
        // left as they are.
        if (mes == "Shop")
        {
            print("restart message recieved");
            PlayerPosID = 1;
        }
    }

    void OnEnable()
    {
        // The events are static, so each subscription keeps this instance referenced until
        // OnDisable removes it. OnEnable runs before Start, so an event raised between the two
        // reaches handlers whose references are still unset.
        ResetExit.OnRestart += restarted;
        RaycastTest.OnRestart += restarted;
        UiManager.OnPoschange += HandlePlayerPos;
        UiManager.OnGuiSet += HandleGui;

    }

    void OnDisable()
    {
        // Removed again, so a re-enabled manager handles each message once and a destroyed one
        // not at all.
        ResetExit.OnRestart -= restarted;
        RaycastTest.OnRestart -= restarted;
        UiManager.OnPoschange -= HandlePlayerPos;
        UiManager.OnGuiSet -= HandleGui;
    }

    void HandleGui(string order) {
        // Any order other than SInv or HInv is ignored. With set at 1 the button carries the Hide
        // sprite, and with 0 the Show sprite, so the icon always offers the opposite of the
        // panel's state.
        if (order == "SInv")
        {
            print("show message recieved");
            InventoryPanel.SetInteger("set", 1);
            inventorybutton.GetComponent<Image>().sprite = InvntryHide;

        }
        else if (order == "HInv")
        {
            print("hide message recieved");
            InventoryPanel.SetInteger("set", 0);
            inventorybutton.GetComponent<Image>().sprite = InvntryShow;
        }
    }

    /// <summary>
    /// The dial value is chosen from DboxIn before the flip: false gives 0 and true gives 2.
    /// Starting from false, the first call sets 0, the second sets 2, and the calls then keep
    /// alternating.
    /// </summary>
    public void hideshoeDbox()
    {
        if (DboxIn)
        {
            dboxAnim.SetInteger("dial", 2);
            
        }
        else
        {
            dboxAnim.SetInteger("dial", 0);
        }

        DboxIn = !DboxIn;
    }

    void HandlePlayerPos(string dir)
    {
        
        // Shows all four buttons before anything else, and on the next frame Update hides the ones
        // the new ID lists. Apart from the stand branch this is the only place the pad is
        // reactivated, so after a press that matches no branch all four stay visible until that
        // frame.
        enableallbtns();

        Debug.Log("position Handled");
        // Branches are tested in order and at most one runs. Each branch changes PlayerPosID, and
        // the else-if chain stops after the first match, so one press never walks through several
        // moves. Each move sets the new ID, disables clicks, starts the timer that re-enables
        // them, and sets CamMove. A direction with no branch for the current ID changes nothing
        // beyond the reactivation above.
        if (PlayerPosID == 1 & dir == "up")
        {
            PlayerPosID = 2;
            // Clicks stay off until EnableButtonFterAnimation finishes, so no second move can
            // start from the pad while this move's timer runs.
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(OneToTwo));
            // Changing a CamMove value here needs the matching change in the camera controller's
            // conditions, or that move plays nothing.
            CamPosAnimator.SetInteger("CamMove",121);
        }
        else if (PlayerPosID == 2 & dir == "right")
        {
            // Moves reuse clips from other pairs, here TenToTwo, because a clip only sets how long
            // clicks stay disabled.
            PlayerPosID = 210;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToTwo));
            CamPosAnimator.SetInteger("CamMove",12210);
        }
        else if (PlayerPosID == 210 & dir == "left")
        {
            PlayerPosID = 102;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToTwo));
            CamPosAnimator.SetInteger("CamMove",210102);
        }
        else if (PlayerPosID == 210 & dir == "down")
        {
            PlayerPosID = 11;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToEleven));
            CamPosAnimator.SetInteger("CamMove",2101011);
        }
        else if (PlayerPosID == 11 & dir == "down")
        {
            // From 11, down goes to 1110, and from 1110 down returns to 11, so repeated down
            // presses alternate between the two IDs. The 4/43 and 12/126 pairs work the same way.
            PlayerPosID = 1110;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToEleven));
            CamPosAnimator.SetInteger("CamMove",10111110);
        }
        else if (PlayerPosID == 1110 & dir == "down")
        {
            PlayerPosID = 11;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToEleven));
            CamPosAnimator.SetInteger("CamMove",11101011);
        }
        else if (PlayerPosID == 1110 & dir == "left")
        {
            PlayerPosID = 102;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToTwo));
            CamPosAnimator.SetInteger("CamMove",1110102);
        }
        else if (PlayerPosID == 1110 & dir == "right")
        {
            PlayerPosID = 109;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(NineToTen));
            CamPosAnimator.SetInteger("CamMove",1110109);

        }
        else if (PlayerPosID == 109 & dir == "right")
        {
            PlayerPosID = 98;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(EightToNine));
            CamPosAnimator.SetInteger("CamMove",10998);
        }
        else if (PlayerPosID == 102 & dir == "right")
        {
            PlayerPosID = 210;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToTwo));
            CamPosAnimator.SetInteger("CamMove",102210);

        }
        else if (PlayerPosID == 210 & dir == "right")
        {
            PlayerPosID = 109;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(NineToTen));
            CamPosAnimator.SetInteger("CamMove",210109);
        }
        else if (PlayerPosID == 109 & dir == "left")
        {
            PlayerPosID = 10;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(NineToTen));
            CamPosAnimator.SetInteger("CamMove",109910);
        }
        else if (PlayerPosID == 2 & dir == "down")
        {
            PlayerPosID = 21;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(OneToTwo));
            CamPosAnimator.SetInteger("CamMove",1221);
        }
        else if (PlayerPosID == 21 & dir == "up")
        {
            PlayerPosID = 2;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(OneToTwo));
            CamPosAnimator.SetInteger("CamMove",2112);
        }
        else if (PlayerPosID == 2 & dir == "left")
        {
            PlayerPosID = 3;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TwoToThree));
            CamPosAnimator.SetInteger("CamMove",1223);
        }
        else if (PlayerPosID == 3 & dir == "right")
        {
            PlayerPosID = 32;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TwoToThree));
            CamPosAnimator.SetInteger("CamMove",2332);
        }
        else if (PlayerPosID == 32 & dir == "left")
        {
            PlayerPosID = 3;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TwoToThree));
            CamPosAnimator.SetInteger("CamMove",3223);
        }
        else if (PlayerPosID == 32 & dir == "down")
        {
            PlayerPosID = 21;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(OneToTwo));
            CamPosAnimator.SetInteger("CamMove",3221);
        }
        else if (PlayerPosID == 32 & dir == "right")
        {
            PlayerPosID = 210;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToTwo));
            CamPosAnimator.SetInteger("CamMove",32210);
        }
        else if (PlayerPosID == 3 & dir == "left")
        {
            PlayerPosID = 5;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(threetoFive));
            CamPosAnimator.SetInteger("CamMove",2335);
        }
        else if (PlayerPosID == 3 & dir == "down")
        {
            PlayerPosID = 4;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(ThreeToFour));
            CamPosAnimator.SetInteger("CamMove",2334);
        }
        else if (PlayerPosID == 4 & dir == "down")
        {
            PlayerPosID = 43;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(ThreeToFour));
            CamPosAnimator.SetInteger("CamMove",3443);
        }
        else if (PlayerPosID == 43 & dir == "down")
        {
            PlayerPosID = 4;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(ThreeToFour));
            CamPosAnimator.SetInteger("CamMove",4334);
        }
        else if (PlayerPosID == 43 & dir == "left")
        {
            PlayerPosID = 5;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(threetoFive));
            CamPosAnimator.SetInteger("CamMove",4335);
        }
        else if (PlayerPosID == 43 & dir == "right")
        {
            PlayerPosID = 32;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TwoToThree));
            CamPosAnimator.SetInteger("CamMove",4332);
        }
        else if (PlayerPosID == 5 & dir == "right")
        {
            PlayerPosID = 53;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(threetoFive));
            CamPosAnimator.SetInteger("CamMove",3553);
        }
        else if (PlayerPosID == 53 & dir == "left")
        {
            PlayerPosID = 5;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(threetoFive));
            CamPosAnimator.SetInteger("CamMove",5335);
        }
        else if (PlayerPosID == 53 & dir == "down")
        {
            PlayerPosID = 4;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(ThreeToFour));
            CamPosAnimator.SetInteger("CamMove",5334);
        }
        else if (PlayerPosID == 53 & dir == "right")
        {
            PlayerPosID = 32;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TwoToThree));
            CamPosAnimator.SetInteger("CamMove",5332);
        }
        else if (PlayerPosID == 5 & dir == "left")
        {
            PlayerPosID = 6;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(FiveToSix));
            CamPosAnimator.SetInteger("CamMove",3556);
        }
        else if (PlayerPosID == 6 & dir == "down")
        {
            // Several IDs converge: down from 6 and down from 76 both lead to 12, and down from
            // 126 comes back to 12.
            PlayerPosID = 12;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToTwelve));
            CamPosAnimator.SetInteger("CamMove",56612);
        }
        else if (PlayerPosID == 6 & dir == "left")
        {
            PlayerPosID = 7;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToSeven));
            CamPosAnimator.SetInteger("CamMove",5667);
        }
        else if (PlayerPosID == 6 & dir == "right")
        {
            PlayerPosID = 65;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(FiveToSix));
            CamPosAnimator.SetInteger("CamMove",5665);
        }
        else if (PlayerPosID == 65 & dir == "left")
        {
            PlayerPosID = 6;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(FiveToSix));
            CamPosAnimator.SetInteger("CamMove",6556);
        }
        else if (PlayerPosID == 65 & dir == "right")
        {
            PlayerPosID = 53;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(threetoFive));
            CamPosAnimator.SetInteger("CamMove",6553);
        }
        else if(PlayerPosID == 7 & dir == "left")
        {
            PlayerPosID = 8;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SevenToEight));
            CamPosAnimator.SetInteger("CamMove",6778);
        }
        else if(PlayerPosID == 7 & dir == "right")
        {
            PlayerPosID = 76;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToSeven));
            CamPosAnimator.SetInteger("CamMove",6776);
        }
        else if(PlayerPosID == 76 & dir == "down")
        {
            PlayerPosID = 12;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToTwelve));
            CamPosAnimator.SetInteger("CamMove",76612);
        }
        else if(PlayerPosID == 76 & dir == "left")
        {
            PlayerPosID = 7;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToSeven));
            CamPosAnimator.SetInteger("CamMove",7667);
        }
        else if(PlayerPosID == 76 & dir == "right")
        {
            PlayerPosID = 65;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(FiveToSix));
            CamPosAnimator.SetInteger("CamMove",7665);
        }
        else if (PlayerPosID == 8 & dir == "left")
        {
            PlayerPosID = 9;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(EightToNine));
            CamPosAnimator.SetInteger("CamMove",7889);
        }
        else if (PlayerPosID == 8 & dir == "right")
        {
            PlayerPosID = 87;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SevenToEight));
            CamPosAnimator.SetInteger("CamMove",7887);
        }
        else if (PlayerPosID == 87 & dir == "left")
        {
            PlayerPosID = 8;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SevenToEight));
            CamPosAnimator.SetInteger("CamMove",8778);
        }
        else if (PlayerPosID == 87 & dir == "right")
        {
            PlayerPosID = 76;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SevenToEight));
            CamPosAnimator.SetInteger("CamMove",8776);
        }
        else if (PlayerPosID == 9 & dir == "left")
        {
            PlayerPosID = 10;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(NineToTen));
            CamPosAnimator.SetInteger("CamMove",89910);
        }
        else if (PlayerPosID == 9 & dir == "right")
        {
            PlayerPosID = 98;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(EightToNine));
            CamPosAnimator.SetInteger("CamMove",8998);
        }
        else if (PlayerPosID == 98 & dir == "left")
        {
            PlayerPosID = 9;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(EightToNine));
            CamPosAnimator.SetInteger("CamMove",9889);
        }
        else if (PlayerPosID == 98 & dir == "right")
        {
            PlayerPosID = 87;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SevenToEight));
            CamPosAnimator.SetInteger("CamMove",9887);
        }
        else if (PlayerPosID == 10 & dir == "left")
        {
            PlayerPosID = 102;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToTwo));
            CamPosAnimator.SetInteger("CamMove",910102);
        }
        else if (PlayerPosID == 10 & dir == "right")
        {
            PlayerPosID = 109;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(NineToTen));
            CamPosAnimator.SetInteger("CamMove",910109);
        }
        else if (PlayerPosID == 10 & dir == "down")
        {
            PlayerPosID = 11;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TenToEleven));
            CamPosAnimator.SetInteger("CamMove",9101011);
        }
        else if (PlayerPosID == 102 & dir == "left")
        {
            // Left from 102 reaches 3, joining the 2 to 3 route and waiting on the same TwoToThree
            // clip.
            PlayerPosID = 3;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(TwoToThree));
            CamPosAnimator.SetInteger("CamMove",10223);
        }
        else if (PlayerPosID == 102 & dir == "down")
        {
            PlayerPosID = 21;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(OneToTwo));
            CamPosAnimator.SetInteger("CamMove",10221);
        }
        else if (PlayerPosID == 12 & dir == "down")
        {
            PlayerPosID = 126;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToTwelve));
            CamPosAnimator.SetInteger("CamMove",612126);
        }
        else if (PlayerPosID == 126 & dir == "down")
        { PlayerPosID = 12;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToTwelve));
            CamPosAnimator.SetInteger("CamMove",126612);
        }
        else if (PlayerPosID == 126 & dir == "left")
        {
            PlayerPosID = 7;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(SixToSeven));
            CamPosAnimator.SetInteger("CamMove",1267);
        }
        else if (PlayerPosID == 126 & dir == "right")
        {
            PlayerPosID = 65;
            disableClick();
            StartCoroutine(EnableButtonFterAnimation(FiveToSix));
            CamPosAnimator.SetInteger("CamMove",12665);
        }
        // sit down code 
        else if (dir == "sit")
        {
            // A foreach over a Transform visits its direct children, so every child of the pad is
            // deactivated, undoing the reactivation made at the top of this call. Update never
            // activates anything, so the pad stays hidden until the stand branch.
            foreach(Transform pack in Dirgui)
            {
                pack.gameObject.SetActive(false );
            }

            crouch();
            
                }
        else if (dir == "stand")
        {
            // Reactivates every child of the pad, including buttons the current ID hides; Update
            // hides those again on the next frame.
            foreach (Transform pack in Dirgui)
            {
                pack.gameObject.SetActive(true);
            }

            stand();

        }






    }

     void stand()
    {
        // Two seconds is the t the coroutine interpolates over; crouch uses the same value.
        StartCoroutine(camerastand(mainCam, 2f));


    }

     void crouch()
    {
        StartCoroutine(camerasit(mainCam, 2f));

    }

    /// <summary>
    /// Lowers the camera one unit on y over t seconds, with clicks disabled for that time. Start is
    /// mainCam itself, so start.position moves each frame and every Lerp begins from where the
    /// camera is now. With t = 2, a frame at 1 s covers half the remaining gap, not half the whole
    /// drop, so the motion eases out.
    /// </summary>
    IEnumerator camerasit(Transform start, float t)
    {disableClick();

        // The target is fixed once, one unit below the camera's position at the moment the
        // coroutine begins.
        Vector3 sit = new Vector3 (start.position.x, start.position.y -1,start.position.z);

        startTime = Time.time;
        Debug.Log(Vector3.Distance(start.position, sit));
        while (Time.time < startTime + t)
        {
            mainCam.position = Vector3.Lerp(start.position, sit, (Time.time - startTime) / t);
            yield return null;
        }
        Debug.Log("MYCOUROUTINE IS NOW FINISHED");
        // Clicks come back here, whether or not an EnableButtonFterAnimation timer is still
        // running.
        enableClick();
    }

    /// <summary>
    /// Mirror of camerasit: it raises the camera one unit over t seconds, with the same easing from
    /// the current position.
    /// </summary>
    IEnumerator camerastand(Transform start, float t)
    {
        disableClick();
        Vector3 standed = new Vector3(start.position.x, start.position.y + 1, start.position.z);

        startTime = Time.time;
        Debug.Log(Vector3.Distance(start.position, standed));
        while (Time.time < startTime + t)
        {
            mainCam.position = Vector3.Lerp(start.position, standed, (Time.time - startTime) / t);
            yield return null;
        }
        Debug.Log("MYCOUROUTINE IS NOW FINISHED");
        enableClick();
    }

     //Actual Scene change
   
    void Update()
    {

        /*
          okay this segment of code is hear to handle the Scene changes. 
          because the player is unable to move between all stations posible in in the previous section
          the player is temponarily unable to move to station the system will not acknoledge the move. 
          similarly when a player is at a a station they must be able to move to a position. 
          previously we atempted to change and enable components on a per change bases. 
          this time I will have blocks of each station percentaging what buttons that position wants active and 
          which ones i dont. And each bit of code will only be run when it needs to. 
          
       */

        if (upbtn == null | downbtn == null | rightbtn == null | leftbtn == null)
        {
            // Runs when any button reference is unset or reports null because its object was
            // destroyed with the old scene; the single | evaluates all four checks. The loaded
            // scene needs PlayerUi with a dir child, or Find returns null and this throws.
            gui = GameObject.Find("PlayerUi").transform;
            Dirgui = gui.Find("dir");
            upbtn = (RectTransform)Dirgui.Find("UpBTN");
            downbtn = (RectTransform)Dirgui.Find("downBTN");
            rightbtn = (RectTransform)Dirgui.Find("rightBTN");
            leftbtn = (RectTransform)Dirgui.Find("LeftBTN");
        }

         // Each case hides, every frame, the buttons it lists for that ID, and buttons it does not
         // list stay as HandlePlayerPos left them. At ID 5, up and down are hidden, which leaves
         // left and right, matching the two branches for 5: left to 6 and right to 53. Every ID
         // that HandlePlayerPos can set has a case here, and the default hides nothing.
         switch (PlayerPosID)
        {
            // At the starting ID only up and down stay visible; up leads to 2.
            case 1:
              rightbtn.gameObject.SetActive(false);
              leftbtn.gameObject.SetActive(false);
                break;
            case 2:
                 upbtn.gameObject.SetActive(false);
                 
                break;
            case 32:
                 upbtn.gameObject.SetActive(false);
                break;
            case 3:
                 upbtn.gameObject.SetActive(false);
                 break;
            case 53:
                 upbtn.gameObject.SetActive(false);
                 break;
            case 5:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                 break;
            // Only down stays visible here, and it toggles to 43.
            case 4:
                 rightbtn.gameObject.SetActive(false);
                 leftbtn.gameObject.SetActive(false);
                 upbtn.gameObject.SetActive(false);
                  break;
            case 43:
                 upbtn.gameObject.SetActive(false);
                  break;
            case 6:
                 upbtn.gameObject.SetActive(false);
                  break;
            case 65:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                  break;
            case 21:
                 rightbtn.gameObject.SetActive(false);
                 leftbtn.gameObject.SetActive(false);
                 break;
            case 7:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                  break;
            case 76:
                 upbtn.gameObject.SetActive(false);
                  break;
            case 8:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                  break;
            case 87:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                  break;
            case 98:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                 break;
            case 9:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                 break;
            case 109:
                 upbtn.gameObject.SetActive(false);
                 downbtn.gameObject.SetActive(false);
                  break;
            case 10:
                 upbtn.gameObject.SetActive(false);
                  break;
            case 102:
                 upbtn.gameObject.SetActive(false);
                 break;
            case 210:
                 upbtn.gameObject.SetActive(false);
                 break;
            // IDs 11 and 12 also leave only down, which alternates them with 1110 and 126.
            case 11:
                leftbtn.gameObject.SetActive(false);
                upbtn.gameObject.SetActive(false);
                rightbtn.gameObject.SetActive(false);
                break;
            case 12:
                leftbtn.gameObject.SetActive(false);
                upbtn.gameObject.SetActive(false);
                rightbtn.gameObject.SetActive(false);
                break;
            case 1110:
                upbtn.gameObject.SetActive(false);
                break;
            case 126:
                 upbtn.gameObject.SetActive(false);
                 break;
            default:
                 break;
        }
        
    }

    /// <summary>
    /// Shows the pad's GameObjects but leaves Button.enabled alone, so whether they can be clicked
    /// stays under disableClick and enableClick.
    /// </summary>
    void enableallbtns()
    {
        upbtn.gameObject.SetActive(true);
        downbtn.gameObject.SetActive(true);
        rightbtn.gameObject.SetActive(true);
        leftbtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Turns off only the Button components, so the buttons stay visible but ignore clicks. Each
    /// direction object must carry a Button, or GetComponent returns null and this throws.
    /// </summary>
    void disableClick()
    {
        upbtn.gameObject.GetComponent<Button>().enabled = false;
        downbtn.gameObject.GetComponent<Button>().enabled = false;
        rightbtn.gameObject.GetComponent<Button>().enabled = false;
        leftbtn.gameObject.GetComponent<Button>().enabled = false;
        
    }

    /// <summary>
    /// Called when a move timer ends and when the sit or stand coroutines finish; it re-enables all
    /// four buttons, whatever hide state Update keeps.
    /// </summary>
    void enableClick()
    {
        upbtn.gameObject.GetComponent<Button>().enabled = true;
        downbtn.gameObject.GetComponent<Button>().enabled = true;
        rightbtn.gameObject.GetComponent<Button>().enabled = true;
        leftbtn.gameObject.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Waits the clip's length plus 1.4 s of scaled game time, then re-enables clicks, so a 2 s
    /// clip keeps the pad locked for 3.4 s. The coroutine runs on this MonoBehaviour, so
    /// deactivating or destroying its GameObject stops it before clicks come back.
    /// </summary>
    IEnumerator EnableButtonFterAnimation(AnimationClip x)
    {
         yield return new WaitForSeconds(x.length + 1.4f);
         enableClick();
        
    }


}
