/*
 * Holds one ordering of integers produced by PermCtrl.permfind.
 */
using UnityEngine;
using System.Collections.Generic;

public class Perm
{
    public List<int> item = new List<int>();
}
