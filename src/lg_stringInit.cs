using UnityEngine;
using UnityEngine.UI;

 

/// <summary>
/// Shows textLines[langID] on the Text of the same object. The array needs an entry for every
/// language id in use.
/// </summary>
public class lg_stringInit : MonoBehaviour
{
    
    [Header("Массив строк на разн. языках")]
    [TextArea]
    public string[] textLines;

    Text thisText; 

    bool initialized = false;
    
    void Start()
    {

        thisText = gameObject.GetComponent<Text>();

        if (thisText == null){
            Debug.LogError("Текстовый элемент не найден");
        }

        thisText.text = textLines[lg_currentLang.langID];  

        initialized = true; //если в эту точку выполнение дошло, проблемы есть, но они не фатальны. поэтому обозначим инициализацию
         

        
    }

    /// <summary>
    /// Skipped on the first enable, which comes before Start. After that, it reapplies the language
    /// every time the object is re-enabled.
    /// </summary>
    void OnEnable(){ //если уже было выполнено
        if (initialized){
            thisText.text = textLines[lg_currentLang.langID];  
        }
        
    }

    /// <summary>
    /// Start must have run first, because thisText is assigned there.
    /// </summary>
    public void Force_Update(){
        thisText.text = textLines[lg_currentLang.langID]; 
    }
}
