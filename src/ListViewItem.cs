/*
 * Pairs a list view slot's GameObject with the data index it currently shows.
 */
using UnityEngine;

public class ListViewItem
{
    public int m_Index;
    public GameObject m_GameObject;
}
