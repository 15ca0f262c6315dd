using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps two language tables for the menu and cycles between them. The list index is the language
/// id held in Translator.
/// </summary>
public class Localization_scene01 : MonoBehaviour
{
    
    public Text button_Start;
    public Text button_Settings;
    public Text button_Exit;

    public Text sign_pushPower;
    public Text sign_bombPower;
    public Text sign_isSound;
    public Text sign_isSound_on;
    public Text sign_isSound_off;
     
    TxtLocalization_scene01 current_lang; //текущий язык
    TxtLocalization_scene01 lang_rus; //Язык РУС
    TxtLocalization_scene01 lang_eng; //Язык АНГЛ
     

    List<TxtLocalization_scene01> List_lang = new List<TxtLocalization_scene01>();

    // Start is called before the first frame update
    void Start()
    {
        // The order matters. Tables are filled before they are added to the list, the list exists
        // before the default is picked, and a current language is set before any text is written.
        Localization_Generate_scene01();
        Localization_Fill_ListOfLocalizations();
        Localization_loadDefault();      
        Localization_UpdateButtons(); 
    }

    public void Localization_UpdateButtons(){
        button_Start.text = current_lang.button_Start;
        button_Settings.text = current_lang.button_settings;
        button_Exit.text = current_lang.button_Exit; 

        sign_pushPower.text = current_lang.sign_pushPower;
        sign_bombPower.text = current_lang.sign_bombPower;
        sign_isSound.text = current_lang.sign_isSound; 
        sign_isSound_on.text = current_lang.sign_isSound_on;
        sign_isSound_off.text = current_lang.sign_isSound_off;
    }

    //методы
    public void Localization_Generate_scene01(){
        //русский язык
        lang_rus.button_Start = "Старт";
        lang_rus.button_settings = "Настройки";
        lang_rus.button_Exit = "Выход";
        lang_rus.sign_pushPower = "Сила толчка:";
        lang_rus.sign_bombPower = "Мощность взрывов:";
        lang_rus.sign_isSound = "Звук:";
        lang_rus.sign_isSound_on = "Вкл.";
        lang_rus.sign_isSound_off = "Выкл.";
        //английый язык
        lang_eng.button_Start = "Start";
        lang_eng.button_settings = "Options";
        lang_eng.button_Exit = "Exit";
        lang_eng.sign_pushPower = "Push power:";
        lang_eng.sign_bombPower = "Explosion power:";
        lang_eng.sign_isSound = "Sound:";
        lang_eng.sign_isSound_on = "On";
        lang_eng.sign_isSound_off = "Off";
    }

    void Localization_Fill_ListOfLocalizations(){ //заполнить список языков - по номерам

        // The add order sets the ids: 0 is English and 1 is Russian, the same as lg_currentLang.
        List_lang.Add(lang_eng);
        List_lang.Add(lang_rus);
    }

    void Localization_loadDefault(){
        // Start shows the language whose index Translator holds, so a chosen language survives a
        // scene reload.
        current_lang = List_lang[Translator.Get_clid()];    //по умолчанию 1 азык (английский)
    }

    /// <summary>
    /// Moves the stored index by one and wraps around. With 2 languages, 1 + 1 becomes 0 and 0 - 1
    /// becomes 1.
    /// </summary>
    void Localization_ChosenIndex_Change(bool increase){
        if (increase == true)// если движение слева направо
        {
            int temp=Translator.Get_clid(); //записать выбранный ранее язык
            temp ++; //увеличить язык
            if (temp >= List_lang.Count) //но если превысит размер списка
            {
                temp = 0;      //то обнулить
            }
            if(temp < 0) //если движение справа налево
            {
                temp = (List_lang.Count) - 1;    //то переместиться в конец списка
            }
                
            Translator.Set_clid(temp); //применить новый индекс языка
            
        }
        else
        {
            int temp=Translator.Get_clid(); //записать выбранный ранее язык
            temp --;  //уменьшить язык
            if (temp >= List_lang.Count)
            {
                temp = 0;      //то обнулить
            }
            if(temp < 0) //если движение справа налево
            {
                temp = (List_lang.Count) - 1;    //то переместиться в конец списка
            }
            Translator.Set_clid(temp);
        }
    }

    void Localization_Rewrite_currentLang(){//перезаписать нужный нам язык (в зависимости от выбранного плеером индекса языка при прокрутке)

        // The index comes from Translator, so it must fall within List_lang, which the wrap above
        // ensures.
        current_lang = List_lang[Translator.Get_clid()];

        
    }
    /// <summary>
    /// Steps run in this order: index change, then table swap, then text refresh. Running the
    /// refresh earlier would show the old language.
    /// </summary>
    public void Localization_Change(bool Increase){
        Localization_ChosenIndex_Change(Increase);
        Localization_Rewrite_currentLang();       
        Localization_UpdateButtons();

        
    }
}

///сохранение текущего индекса языка
public static class Translator
{ 

        /// <summary>
        /// Static, so the chosen index survives scene reloads within the session.
        /// </summary>
        private static int current_localiz_id =0; //применяемый язык по номеру
        
        public static void Set_clid(int i){
            current_localiz_id = i;
        }
        
        public static int Get_clid(){
            return current_localiz_id;
        }
}

///тексты меню на одном языке
public struct TxtLocalization_scene01
{
    public string button_Start;
    public string button_settings;
    public string button_Exit;
    public string sign_pushPower;
    public string sign_bombPower;
    public string sign_isSound;
    public string sign_isSound_on;
    public string sign_isSound_off;
}
