/*
 * Pages through a set of panels with next and previous buttons and a "current/total" label,
 * wrapping at both ends. Start only sets the label and button state; which page is visible at
 * first comes from the scene setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_Items_lister : MonoBehaviour
{
    //в этот массив суём гэймобджекты с страницами
    public GameObject[] pages;

    public Button btn_nextP;
    public Button btn_prevP;
    public Text pageNum;

    int page_current = 0;

    // Start is called before the first frame update
    void Start()
    {
        if (pages.Length == 0)
        {
            Debug.LogError("Не найдено ни одной страницы!");
        }
        else if (pages.Length == 1)
        {
            // With a single page, both buttons are disabled and the label is fixed at 1/1.
            TurnOffPagesCounter();
        }
        else if (pages.Length > 1)
        {
            initializePage_manyPages();
        }
    }

    void TurnOffPagesCounter() {
        btn_nextP.interactable = false;
        btn_prevP.interactable = false;
        pageNum.text = "1/1";
    }

    void initializePage_manyPages()
    {
        pageNum.text = stringBuilder_pageCount();
    }

    public void turnPage_next()
    {
        pages[page_current].SetActive(false);
        page_current = whatPageIsNext();
        pages[page_current].SetActive(true);
        pageNum.text = stringBuilder_pageCount();
    }

    public void turnPage_Prev()
    {
        pages[page_current].SetActive(false);
        page_current = whatPageIsPrev();
        pages[page_current].SetActive(true);
        pageNum.text = stringBuilder_pageCount();
    }

    int whatPageIsNext()
    {
        // With 3 pages, index 2 wraps to 0, and the label then reads "1/3".
        if (page_current + 1 == pages.Length)
        {
            return 0;
        }
        else
        {
            return page_current + 1;
        }
    }
    int whatPageIsPrev()
    {
        if (page_current == 0)
        {
            return pages.Length - 1;
        }
        else
        {
            return page_current - 1;
        }
    }

    string stringBuilder_pageCount()
    {       
        // The index is zero-based, so adding 1 gives the displayed page number; adding a string
        // and a char concatenates them.
        return (page_current+1).ToString() + '/' + pages.Length;
    }


}
