/*
 * Sets the shared language index, then fires textForceUpdate so listeners such as
 * lg_stringInit.Force_Update reread their line.
 */
using UnityEngine;
using UnityEngine.Events;



public class lg_changeLang : MonoBehaviour
{ 

    public UnityEvent textForceUpdate;

    public void ChangeLang(int i){
        lg_currentLang.langID = i;
        textForceUpdate.Invoke();
    }
}

// 0-en
// 1-ru
public static class lg_currentLang
{     
    public static int langID = 0;
}
