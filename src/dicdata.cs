// The glossary's type: pubvar.mydic holds the terms at indices 1 to 360, as mainscenecode1's Start fills them.
public class dicdata {

	public int[] wid=new int[361];
	public string[] engword=new string[361];
	public string[] chnword=new string[361];
	public string[] fn=new string[361];
	public string[] avoiditems=new string[361];
	public int[] rankx=new int[361];
	public string[] preferitems=new string[361];
}
