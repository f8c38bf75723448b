/*
 * Lists all orderings of the numbers 1, 2 and 3 into perm, then prints the first two values
 * GetAuraInfo returns for the sprite cards at indices 0, 3 and 5 of GetAllCardDate.cardDateBase.
 * It therefore needs at least six loaded sprite cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class PermCtrl : MonoBehaviour {

    /// <summary>
    /// Count of orderings found; it equals perm.Count.
    /// </summary>
    int n = 0;
    public List<Perm> perm = new List<Perm>();

	void Start ()
    {
        int[] cardNo = { 1, 2, 3 };
        permfind(cardNo, 0, 2);
        for (int i = 0; i < perm.Count; i++)
        {
            string s = string.Empty;
            for (int j = 0; j < perm[i].item.Count; j++)
            {
                s += perm[i].item[j].ToString();
            }
        }


        SqlManager _sqlconn = new SqlManager();
        List<Card.SpriteCardInfo> list = new List<Card.SpriteCardInfo>();
        // The indices are fixed, so the card list must hold at least six entries.
        list.Add(GetAllCardDate.cardDateBase.spriteCard[0]);
        list.Add(GetAllCardDate.cardDateBase.spriteCard[3]);
        list.Add(GetAllCardDate.cardDateBase.spriteCard[5]);
        int[] info1 = _sqlconn.GetAuraInfo(list);
        print("  组合光环" + info1[0] + "  " + info1[1]);

	}
	
	void Update () 
    {
	
	}

    void swap(ref int a, ref int b)
    {
        int temp = a;
        a = b;
        b = temp;
    }

    /// <summary>
    /// Orders list[k..m] by swapping each later entry into position k and recursing on k + 1, and
    /// records a copy of list[0..m] once k passes m. The swap back after each call puts the array
    /// in its earlier order. For {1, 2, 3} with k = 0 and m = 2, this gives 123, 132, 213, 231, 321
    /// and 312.
    /// </summary>
    void permfind(int[] list, int k, int m)
    {
        if (k > m)
        {
            Perm per = new Perm();
            for (int i = 0; i <= m; i++)
            {
                per.item.Add(list[i]);
            }
            perm.Add(per);
            n++;
        }
        else
        {
            for (int j = k; j <= m; j++)
            {
                swap(ref list[k], ref list[j]);
                permfind(list, k + 1, m);
                swap(ref list[k], ref list[j]);
            }
        }
    }
}
