using UnityEngine;

// The program's shared state and helpers, for every scene.
public class pubvar {

	public static int myint;
	public static int myinttmp;
	public static int xmode;
	public static int LoginSuccessFlag;

	// Every Rect in OnGUI is laid out in this design size; AdjScale fits it to the screen.
	public static float baseW=1024;
	public static float baseH=768;
	public static float myScreenW;
	public static float deltaW;
	public static Vector2 scale=new Vector2(1,1);
	public static Vector2 pivotPoint=new Vector2(0,0);

	public static string stringOfEmail="";
	public static string stringOfPwd="";
	public static string myMsg="";
	public static string myTitle="Bartending English";
	public static string myCmpNm="範例訓練";
	// Characters 8 to 11 are the copyright's last year.
	public static string VerStr="Ver 1.0 2026.12.13";
	public static string serverBaseAddr="http://localhost:8765/";
	public static string HelpBaseAddr=serverBaseAddr+"help/";

	public static Color myTitleColor=new Color(0.1f,0.2f,0.5f,1f);
	public static Color mycolor6=new Color(0.2f,0.2f,0.2f,1f);
	public static Color mycolor7=new Color(0.4f,0.4f,0.4f,1f);
	public static Color mycolor8=new Color(0.8f,0.1f,0.1f,1f);

	public static Texture2D aa1,aa2,aa3,aa4,aa5,aa6;

	public static dicdata mydic=new dicdata();

	// The UI texts; only the entries that the scenes read are filled.
	public static string[] StrTable=new string[172];

	static pubvar()
	{
		StrTable[6]="Please enter a valid e-mail address and your password.";
		StrTable[7]="Logging in…";
		StrTable[8]="Login";
		StrTable[9]="Copyright";
		StrTable[10]="Website";
		StrTable[11]="Logged in.";
		StrTable[12]="Wrong e-mail or password.";
		StrTable[13]="The server can't be reached: ";
		StrTable[57]=" - Login";
		StrTable[171]="Help";
	}

	// One scale for both axes, the largest that keeps the design size on screen, pivot at the top-left;
	// deltaW centres the design on a screen wider than 4:3.
	public void AdjScale()
	{
		float s=System.Math.Min(Screen.width/baseW,Screen.height/baseH);
		scale=new Vector2(s,s);
		pivotPoint=new Vector2(0,0);
		deltaW=System.Math.Max(0,(Screen.width/s-baseW)/2);
	}

	// A texture of that size with every pixel of that colour.
	public Texture2D MakeTex(int width, int height, Color col)
	{
		Color[] pix=new Color[width*height];
		for(int i=0;i<pix.Length;i++)
			pix[i]=col;
		Texture2D result=new Texture2D(width,height);
		result.SetPixels(pix);
		result.Apply();
		return result;
	}

	// True when the address is no usable e-mail.
	public bool chkEmail(string address)
	{
		if(string.IsNullOrEmpty(address) || address.Contains(" "))
			return true;
		int at=address.IndexOf('@');
		return at<1 || address.IndexOf('.',at)<0;
	}
}
