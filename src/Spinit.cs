/*
 * A tap-to-spin wheel game. A tap charges betAmount from the stored coin balance and starts the
 * wheel. Update then turns it faster until it reaches 14 degrees per frame and slows it until it
 * stops. On the stop it asks Calc.obj for a multiplier, pays betAmount times that multiplier and
 * saves the new balance. spinState drives the cycle: 2 is idle, 0 is speeding up and 1 is slowing
 * down. initall resets the displays and state on both Start and OnEnable, and the persisted
 * "SpinCount" decides whether the bet shows as "Free".
 */
using UnityEngine;

public class Spinit : MonoBehaviour {
	private float speed;
	int spinAngle=0;
	private int maxparts = 8;
	int totalmoney = 0;
	int maxbetamt = 20;
	int minbetamt = 5;
	int spinState=0;
	//////
	public static int spincount=0;
	public static int betAmount=0;
	public static int betIncrement=0;
	
	public GameObject SpinWheel;
	public GameObject BetAmount;
	public GameObject TotalMoney;
	public GameObject GetNo;
	public GameObject GetCoins;
	public static Spinit mee;
	public static bool raisemoney;
	// Use this for initialization
	
	void Start () {
		initall();
	}
	
	void initall(){
		raisemoney = true;
		totalmoney = StoreManager.SHOWCOINS();
		betAmount = 0;
		spinAngle = 0;
		betIncrement = 5;
		PlayerPrefs.GetInt ("SpinCount", spincount);
		speed = 0.005f + Random.Range(4f, 8f);
		
		SpinWheel.transform.rotation = Quaternion.identity;
		
		// A stored count of zero or less means no spin has been taken yet, so the bet label reads
		// "Free".
		if (PlayerPrefs.GetInt ("SpinCount", spincount) <= 0) {
			BetAmount.GetComponent<TextMesh>().text="Free";
		} else {
			spincount = PlayerPrefs.GetInt ("SpinCount", spincount);
			BetAmount.GetComponent<TextMesh>().text= betAmount.ToString ();
		}
		TotalMoney.GetComponent<TextMesh>().text= totalmoney.ToString();
		GetNo.GetComponent<TextMesh>().text= "?";
		// Starts idle, so the wheel only turns after a tap in OnMouseDown.
		spinState=2;
	}

	void OnEnable(){
		initall();
	}

	void checkhours(){
		PlayerPrefs.SetInt ("SpinCount", 0);
	}

	void OnMouseDown() {
		
		// Fires on every tap while spincount is still 0, before the spin is counted.
		if (spincount == 0) {
			transform.parent.gameObject.SendMessage ("NewAcheivement");
		}
			if(spinState==2){
				// With betAmount 0 this check passes and nothing is charged.
				if (totalmoney >= betAmount) {
					totalmoney -= betAmount;
					StoreManager.SaveCoins (totalmoney);
					raisemoney=false;
					spincount ++;
					// The persisted count stops at 10.
					if (spincount >= 10) spincount = 10;
					PlayerPrefs.SetInt ("SpinCount", spincount);
					BetAmount.GetComponent<TextMesh>().text= betAmount.ToString ();
					// A start speed of, say, 5 reaches 14 after about 52 frames at 0.175 per
					// frame.
					speed = 1f+Random.Range(4f, 8f);
					spinState=0;
				} else {
					print ("no moneyy  go to store pageee");
				}
			}
			TotalMoney.GetComponent<TextMesh>().text= totalmoney.ToString();
			GetNo.GetComponent<TextMesh>().text= "?";
			GetCoins.GetComponent<TextMesh>().text= " ??";
	}

	int getangle(int part) {
		angle = 360/maxparts * part ;

		return angle;
	}
	
	int getangle2(int part) {
		angle = 360/maxparts * (part+1);
		return angle;
	}
	void changebet(){
		raisemoney = true;
	}
	int anglemin;
	int anglemax;
	int angle=0;
	int partnum=0;
	float multiplier = 0.0f;

	void Update () {
		if (PlayerPrefs.GetInt ("SpinCount", spincount) <= 0) {
			BetAmount.GetComponent<TextMesh>().text="Free";
		} else {
			spincount = PlayerPrefs.GetInt ("SpinCount", spincount);
			if (betAmount <= 0 && spincount == 0) {
				betAmount = 0;
				BetAmount.GetComponent<TextMesh>().text="Free";
			} else {
				// Keeps the bet between 5 and 20 once at least one spin has been counted.
				if (betAmount >= maxbetamt) betAmount = maxbetamt;
				if (betAmount <=(minbetamt ) && spincount>0) betAmount =  minbetamt;
				TotalMoney.GetComponent<TextMesh>().text= totalmoney.ToString();
				BetAmount.GetComponent<TextMesh>().text= betAmount.ToString ();	
			}
		}
		if(spinState==0){
			SpinWheel.transform.Rotate(0, 0 , -speed);
			speed += 0.175f;
			if(speed>=14f){
				spinState=1;
			}
		}
		
		if(spinState==1){
			SpinWheel.transform.Rotate(0, 0 , -speed);
			// From about 14, the slowdown of 0.0552 per frame takes roughly 254 frames to reach
			// zero.
			speed-=0.0552f;
			
		}
		
		// Only runs once per stop because spinState is set to 2 here.
		if (speed <=0.0f && spinState!=2) {
			print ("kkkkkkkkkkkkkkk");
			speed = 0.0f;	
			spinState=2;
			
			if(spincount<=1 && betAmount!=0)
				betAmount=minbetamt;
			
			
			multiplier = Calc.obj.getvalues();
			
			
			// The payout is truncated: a bet of 5 at multiplier 2.5 adds 12, while the label shows
			// 12.5.
			totalmoney += (int)(betAmount * multiplier);
			GetCoins.GetComponent<TextMesh>().text= " "+(betAmount*multiplier);
		
			if(betAmount*multiplier == 0){
				GetCoins.GetComponent<TextMesh>().text= "000";
			}
					
			GetNo.GetComponent<TextMesh>().text = multiplier.ToString ();
			TotalMoney.GetComponent<TextMesh>().text= totalmoney.ToString();
			
			StoreManager.SaveCoins (totalmoney);
			
			// raisemoney stays false from the tap until half a second after the wheel stops.
			Invoke("changebet",0.5f);
		}
	}
}
