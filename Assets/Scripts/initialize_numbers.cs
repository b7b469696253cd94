/*
 * Assigns the numbers 1 to N, once each, to the N TextMesh children with random colours, and lets
 * main_Handler find the child showing a given number. Start must gather the children first,
 * because Initialize_numbers indexes the arrays that Assign_TextMeshs_in_Array builds.
 */
using System;
using UnityEngine;

[Serializable]
public class initialize_numbers : MonoBehaviour
{
    public TextMesh[] list_numbers;

    public int[] avl_numbers;

    public initialize_numbers()
    {
    }

    public virtual void Start()
    {
        Assign_TextMeshs_in_Array();
        Initialize_numbers();
    }

    public virtual void Update()
    {
    }

    public virtual void Assign_TextMeshs_in_Array()
    {
        TextMesh[] componentsInChildren = GetComponentsInChildren<TextMesh>();
        list_numbers = new TextMesh[componentsInChildren.Length];
        // One extra slot: only indices 0 to N-1 are marked free, index N stays 0, and index i
        // stands for the number i+1.
        avl_numbers = new int[componentsInChildren.Length + 1];
        for (int i = 0; i < list_numbers.Length; i++)
        {
            list_numbers[i] = componentsInChildren[i];
            avl_numbers[i] = 1;
        }
    }

    public virtual void Initialize_numbers()
    {
        for (int i = 0; i < list_numbers.Length; i++)
        {
            // The start index is random in 1..N, then the search walks upward and wraps to 0 until
            // it finds a free slot. Example with N = 3 and flags [1,1,1,0]: drawing 3 hits the
            // taken slot, wraps to 0 and shows "1".
            int number = UnityEngine.Random.Range(1, list_numbers.Length + 1);
            while (avl_numbers[number] != 1)
            {
                number++;
                if (number >= avl_numbers.Length)
                    number = 0;
            }

            avl_numbers[number] = 0;
            list_numbers[i].text = (number + 1).ToString();
            // Range(1, 9) excludes 9, so every value 1 to 8 hits a case; Color.gray and Color.grey
            // are the same colour, so it comes up for two of the eight values.
            int color_index = UnityEngine.Random.Range(1, 9);
            switch (color_index)
            {
                case 1:
                    list_numbers[i].color = Color.red;
                    break;
                case 2:
                    list_numbers[i].color = Color.blue;
                    break;
                case 3:
                    list_numbers[i].color = Color.black;
                    break;
                case 4:
                    list_numbers[i].color = Color.green;
                    break;
                case 5:
                    list_numbers[i].color = Color.gray;
                    break;
                case 6:
                    list_numbers[i].color = Color.magenta;
                    break;
                case 7:
                    list_numbers[i].color = Color.cyan;
                    break;
                case 8:
                    list_numbers[i].color = Color.grey;
                    break;
            }
        }
    }

    public virtual GameObject find_number(TextMesh to_find)
    {
        for (int i = 0; i < list_numbers.Length; i++)
            if (list_numbers[i].text == to_find.text)
                return list_numbers[i].gameObject;

        return null;
    }
}
