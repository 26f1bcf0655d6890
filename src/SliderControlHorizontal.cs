/*
 * Builds a sideways-scrolling strip of score tiles from a list of Parse users for one level, and
 * scrolls it by drag in Update. createStoredLevels makes one tile per user and skips repeated
 * Facebook IDs. It also records, in static fields, the first other player whose score lies between
 * the player's best and current scores. Update only acts once tiles exist. HideMe and
 * destroyObjects clear the tiles and reset the scroll state, so the strip can be built again. The
 * static mee and the beated fields share this state with other scripts.
 */
using Parse;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SliderControlHorizontal : MonoBehaviour
{
    private string clickedon = string.Empty;
    public static bool[] locks = new bool[] { 
        false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true
     };
    /// <summary>
    /// Vertical offset, added to the parent's y, used when the strip is placed after building.
    /// </summary>
    public static float ScoreScrollerY = -1.2f;
    /// <summary>
    /// createStoredLevels checks this at its start and again at its end, and hides the strip if it
    /// is set.
    /// </summary>
    public static bool IsForcedHide;
    public GameObject sliderpage;
    public int totalButtons = 10;
    public float tilesShowing = 3f;
    public float topLimit = 0.2f;
    public float bottomLimit = 0.4f;
    public float gapBetween = 4f;
    public GameObject[] itemArray;
    public GameObject refObj;
    public Texture2D RandomProfilePic;
    public int levelNumber;
    public IEnumerable<ParseUser> usersList;
    public bool itemsCreated;
    public Camera ScrollCamera;
    /// <summary>
    /// The beated fields describe the player who was passed. createStoredLevels fills them with the
    /// first qualifying user, and LcAnim.IsFBscoreBeated is set at the same time.
    /// </summary>
    public static string beatedScore = string.Empty;
    public static string beatedPersonName = string.Empty;
    public static string beatedPersonFbId = string.Empty;
    public static string beatedPushtoken = "APA91bF";
    public static string beatedPicurl = string.Empty;
    public static bool CameFromLevelComplete = false;
    public Texture[] aa;
    public static SliderControlHorizontal mee;
    public OpenMenuItems OpenMenu_;
    public FBHandler fbHandler;
    private Ray ray;
    private RaycastHit hit;
    private BoxCollider ScrollerCollider;
    private float maxXLimit;
    private float minXLimit;
    private string[] allCreatedItes;
    public static bool levelsCreated;
    /// <summary>
    /// Facebook IDs already given a tile; the list is made new on each build.
    /// </summary>
    private List<string> displayedIds = null;
    public static Texture beatedPic;
    public static int CurrentPlayerLevelScore;
    public static int CurrentPlayerLevelBestScore;
    private bool mousedown;
    private float inix;
    private float finx;
    private float diff;
    private Vector3 sliderpos;
    private float outspeed;
    private bool directclick;
    /// <summary>
    /// Counts the tiles created during a build; destroyObjects sets it to -1.
    /// </summary>
    private int resultIndex = -1;
    private float yDeff = -0.09f;

    private void Awake()
    {
        // Other scripts reach this instance through mee, and HideMe is called on it at the end of
        // a build.
        mee = this;
        Input.multiTouchEnabled = false;
        levelsCreated = false;
        this.ScrollerCollider = base.GetComponentInChildren<BoxCollider>();
        // The collider stays off until tiles exist, so drags cannot start on an empty strip.
        this.ScrollerCollider.gameObject.SetActive(false);
    }

    public void hideFrndsLoadingTxt()
    {
        // Picks the loading text by scene name; in any other scene nothing is hidden.
        if (Application.loadedLevelName == "LevelSelection")
        {
            TargetBoard.obj.loadingFrndsTxt.SetActive(false);
        }
        else if (Application.loadedLevelName == "InGame")
        {
            PopUpNavigator.obj.loadingFrndsTxt.SetActive(false);
        }
    }

    public void HideMe()
    {
        this.hideFrndsLoadingTxt();
        FBMainMenu.ShoouldShowScores = false;
        IsForcedHide = true;
        parseScoreLoaderScript.obj.callSlider = false;
        parseScoreLoaderScript.obj.visibleList = false;
        parseScoreLoaderScript.obj.LoadProgress.SetActive(false);
        this.ScrollerCollider.gameObject.SetActive(false);
        this.destroyObjects();
    }

    public bool IsScrollCameraActive
    {
        set
        {
            this.ScrollCamera.gameObject.SetActive(value);
        }
        get
        {
            return this.ScrollCamera.gameObject.activeSelf;
        }
    }

    private void Update()
    {
        // The ray is built every frame but only used when a press begins.
        this.ray = this.ScrollCamera.ScreenPointToRay(Input.mousePosition);
        if (this.itemsCreated)
        {
            if (this.mousedown)
            {
                this.finx = Input.mousePosition.x;
                this.diff = this.finx - this.inix;
                this.inix = this.finx;
                // Pixels moved this frame become world units at 0.01 each, so a 30-pixel drag
                // moves the strip 0.3.
                this.outspeed = this.diff * 0.01f;
                this.sliderpos = this.sliderpage.transform.position;
                this.sliderpos.x += this.outspeed;
                if (this.sliderpos.x < this.minXLimit)
                {
                    this.sliderpos.x = this.minXLimit;
                }
                if (this.sliderpos.x > this.maxXLimit)
                {
                    this.sliderpos.x = this.maxXLimit;
                }
                this.sliderpage.transform.position = this.sliderpos;
                // A move of more than 5 pixels in one frame turns the press into a drag, not a
                // tap.
                if ((this.diff > 5f) || (this.diff < -5f))
                {
                    this.directclick = false;
                }
            }
            else
            {
                this.sliderpos = this.sliderpage.transform.position;
                // After release, the last speed drops to a tenth each frame: 0.3, then 0.03, then
                // 0.003, so the strip glides briefly and stops.
                this.outspeed *= 0.1f;
                this.sliderpos.x += this.outspeed;
                if (this.sliderpos.x < this.minXLimit)
                {
                    this.sliderpos.x = this.minXLimit;
                }
                if (this.sliderpos.x > this.maxXLimit)
                {
                    this.sliderpos.x = this.maxXLimit;
                }
                this.sliderpage.transform.position = this.sliderpos;
            }
            if (Input.GetMouseButtonUp(0))
            {
                this.mousedown = false;
                // A tap only looks up the matching Button name and logs it; no other action
                // follows.
                if (this.directclick)
                {
                    Debug.Log("clicked" + this.clickedon);
                    int index = 1;
                    while (index < (this.totalButtons + 1))
                    {
                        if (this.clickedon == ("Button" + index))
                        {
                            Debug.Log("do work of " + this.clickedon);
                            break;
                        }
                        index++;
                    }
                }
                this.directclick = false;
                this.clickedon = "none";
            }
            if (Input.GetMouseButtonDown(0))
            {
                // A drag starts only when the press hits a collider tagged ParseProfile.
                if (Physics.Raycast(this.ray, out this.hit) && (this.hit.collider.tag == "ParseProfile"))
                {
                    this.mousedown = true;
                    this.inix = Input.mousePosition.x;
                }
                int index = 1;
                // Each tile whose GUITexture screen rectangle holds the pointer sets clickedon, so
                // the last matching tile wins.
                while (index < (this.totalButtons + 1))
                {
                    if (this.itemArray[index - 1].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
                    {
                        this.clickedon = "Button" + index;
                        this.directclick = true;
                    }
                    index++;
                }
            }
        }
    }

    public void createStoredLevels()
    {
        this.displayedIds = new List<string>();
        // The tile array is sized from totalButtons before any users are read.
        this.itemArray = new GameObject[this.totalButtons];
        this.resultIndex = 0;
        if (IsForcedHide)
        {
            return;
        }
        beatedPersonName = string.Empty;
        beatedPersonFbId = string.Empty;
        foreach (ParseUser user in this.usersList)
        {
            // The score key joins "level" and the level number, so level 5 reads "level5".
            int score = user.Get<int>("level" + this.levelNumber);
            string displayName = " ";
            if (user.ContainsKey("myname"))
            {
                displayName = user.Get<string>("myname");
            }
            string fbUserId = string.Empty;
            int randomPick = 0;
            if (FB.IsLoggedIn)
            {
                fbUserId = user.Get<string>("FBUserID");
                if (fbUserId == FB.UserId)
                {
                    // The player's own row shows the local username instead of the stored name.
                    displayName = GameStateManager.Username;
                }
            }
            if (FB.IsLoggedIn)
            {
                // A repeated Facebook ID is skipped; totalButtons is set from the tiles created
                // after the loop.
                if (this.displayedIds.Contains(fbUserId))
                {
                    continue;
                }
                this.displayedIds.Add(fbUserId);
            }
            // A user counts as passed when the current score is at least the best score and that
            // user's score is above the best but below the current score. Only the first such user
            // is kept, and never the player. With best 1000 and current 1500, a score of 1200
            // qualifies but 1500 does not.
            if (((CurrentPlayerLevelScore >= CurrentPlayerLevelBestScore) && (score < CurrentPlayerLevelScore)) && ((score > CurrentPlayerLevelBestScore) && ((beatedPersonName == string.Empty) && (FB.UserId != fbUserId))))
            {
                beatedPersonName = displayName;
                beatedScore = score.ToString();
                beatedPic = FBMainMenu.Instance.GetProfilePic(fbUserId);
                beatedPersonFbId = fbUserId;
                if (user.ContainsKey("pnid"))
                {
                    beatedPushtoken = user.Get<string>("pnid");
                }
                beatedPicurl = Util.GetPictureURL(fbUserId, null, null, null);
                LcAnim.IsFBscoreBeated = true;
            }
            this.itemArray[this.resultIndex] = UnityEngine.Object.Instantiate(this.refObj) as GameObject;
            this.itemArray[this.resultIndex].transform.parent = this.sliderpage.transform;
            // Tiles are spaced one gap apart from x = (i + 0.3) * gap - 1: with gap 4, tile 0 sits
            // at 0.2 and tile 1 at 4.2.
            this.itemArray[this.resultIndex].transform.localPosition = new Vector3((this.resultIndex + 0.3f) * this.gapBetween - 1f, 0.42f, 0f);
            this.itemArray[this.resultIndex].name = "Button" + this.resultIndex;
            if (displayName != string.Empty)
            {
                // Names are cut to 6 characters, so "Alexandra" shows as "Alexan".
                this.itemArray[this.resultIndex].GetComponent<LevelTile>()._name.text = (displayName.Length >= 6) ? displayName.Substring(0, 6) : displayName;
            }
            this.itemArray[this.resultIndex].GetComponent<LevelTile>()._score.text = string.Empty + score;
            if (FB.IsLoggedIn)
            {
                this.itemArray[this.resultIndex].GetComponent<LevelTile>()._profilePic.material.mainTexture = FBMainMenu.Instance.GetProfilePic(fbUserId);
            }
            else
            {
                // Range with ints excludes the upper bound, so randomPick is 0 or 1.
                // Without a login, about half the tiles get RandomProfilePic as background.
                randomPick = UnityEngine.Random.Range(0, 2);
                if (randomPick == 1)
                {
                    this.itemArray[this.resultIndex].GetComponent<LevelTile>()._profilePicBG.material.mainTexture = this.RandomProfilePic;
                }
            }
            this.resultIndex++;
        }
        // Fewer users than totalButtons leave no tiles for the rest, so the press loop and the
        // scroll limits count only the tiles created.
        this.totalButtons = this.resultIndex;
        this.itemsCreated = true;
        this.ScrollerCollider.gameObject.SetActive(true);
        // The strip may move left by one gap per tile beyond the tilesShowing (3) in view. Gap 4
        // with 5 tiles gives min -4 and max 5. Below three tiles min equals max, so it does not
        // scroll.
        if (this.totalButtons >= this.tilesShowing)
        {
            this.minXLimit = this.gapBetween - ((this.totalButtons - this.tilesShowing) * this.gapBetween);
        }
        else
        {
            this.minXLimit = this.gapBetween + 1f;
        }
        this.maxXLimit = this.gapBetween + 1f;
        // This object is placed at x = maxXLimit, which is 5 with gap 4, and this line needs the
        // transform to have a parent.
        base.transform.position = new Vector3(this.maxXLimit, ScoreScrollerY + base.transform.parent.position.y, base.transform.position.z);
        CameFromLevelComplete = false;
        if (IsForcedHide)
        {
            mee.HideMe();
        }
    }

    /// <summary>
    /// Destroys every LevelTile under this object and resets the drag, limit and index fields to
    /// their values before a build. Update does nothing more until the strip is built again.
    /// </summary>
    public void destroyObjects()
    {
        foreach (LevelTile tile in base.transform.GetComponentsInChildren<LevelTile>())
        {
            UnityEngine.Object.Destroy(tile.gameObject);
        }
        this.itemsCreated = false;
        this.itemArray = null;
        this.totalButtons = 0;
        this.mousedown = false;
        this.inix = 0f;
        this.finx = 0f;
        this.diff = 0f;
        this.outspeed = 0f;
        this.minXLimit = 0f;
        this.maxXLimit = 0f;
        this.resultIndex = -1;
        this.directclick = false;
        base.transform.position = Vector3.zero;
    }
}
