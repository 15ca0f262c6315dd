using UnityEngine;

public class ItemsList_next : MonoBehaviour
{
    public GameObject[] pagesList;

    int pageNum_start;
    int pageNum_current;
    int pageCount;

    // Start is called before the first frame update
    void Start()
    {
        pageCount = pagesList.Length;
    }

    /// <summary>
    /// Moves by one page and wraps at both ends; the bounds test uses currentPage but the change
    /// applies to pageNum_current.
    /// </summary>
    public void Return_nextPage(int currentPage, bool increase) {

        if (increase)
        {
            if (currentPage + 1 < pageCount)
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
            if (currentPage - 1 < 0)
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
    }
}
