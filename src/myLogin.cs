using System.Collections;
using UnityEngine;

// Logs in at the program's server.
public class myLogin {

	// The server answers "1" where the e-mail and password belong to an account, "0" where they don't.
	public IEnumerator LoginToDB(string email)
	{
		WWWForm form=new WWWForm();
		form.AddField("email",email);
		form.AddField("pwd",pubvar.stringOfPwd);
		WWW www=new WWW(pubvar.serverBaseAddr+"login",form);
		yield return www;

		if(www.error!=null)
			pubvar.myMsg=pubvar.StrTable[13]+www.error;
		else if(www.text=="1")
		{
			pubvar.LoginSuccessFlag=1;
			pubvar.myMsg=pubvar.StrTable[11];
		}
		else
		{
			pubvar.LoginSuccessFlag=-1;
			pubvar.myMsg=pubvar.StrTable[12];
		}
	}
}
