using UnityEngine;

public class ItemsList_next : MonoBehaviour
{
    public GameObject[] pagesList;

    int pageNum_current;
    int pageCount;

    // Start is called before the first frame update
    void Start()
    {
        pageCount = pagesList.Length;
    }

    /// <summary>
    /// Moves by one page and wraps at both ends.
    /// </summary>
    public void Return_nextPage(int currentPage, bool increase) {

        if (increase)
        {
            if (pageNum_current + 1 < pageCount)
            {
                pageNum_current += 1;
                TurnPage();
            }
            else
            {
                pageNum_current = 0;
                TurnPage();
            }
        }
        else
        {
            if (pageNum_current - 1 < 0)
            {
                pageNum_current = pageCount - 1;
                TurnPage();
            }
            else {
                pageNum_current -= 1;
                TurnPage();
            }
        }
    }

    void TurnPage() {
        //показываем только текущую страницу
        for (int i = 0; i < pageCount; i++)
        {
            pagesList[i].SetActive(i == pageNum_current);
        }
    }
}
