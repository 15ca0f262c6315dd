/*
 * Sets the shared language index from the device language at Start: English gives 0, Russian 1,
 * any other leaves it unchanged.
 */
using UnityEngine;

public class lg_SetUpDefaultLang : MonoBehaviour
{ 

    void Start()
    { 
         
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English: // 0 - en; 
                    lg_currentLang.langID = 0;
                    break;

                case SystemLanguage.Russian: // 1 - ru; 
                    lg_currentLang.langID = 1;
                    break; 
            }
    }
}
