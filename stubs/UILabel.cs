// Stand-in for NGUI's UILabel: a component that holds the text it shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
