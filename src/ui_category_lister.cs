using UnityEngine;

public class ui_category_lister : MonoBehaviour
{
    //в этот массив суём гэймобджекты категорий
    public GameObject[] categories;
    int cat_current = 0;
    // Start is called before the first frame update
    void Start()
    {
        //делаем всё невидимым
        foreach (GameObject category in categories)
        {
            category.SetActive(false);
        }

        // The first category starts shown; an empty array makes this fail.
        categories[cat_current].SetActive(true);

    }

    /// <summary>
    /// Hides the current category before showing the new one; the index is not checked.
    /// </summary>
    public void cat_switch(int turnOnThisOne)
    {
        categories[cat_current].SetActive(false);
        cat_current = turnOnThisOne;
        categories[cat_current].SetActive(true);
    }

}
