// A stand-in for the Chartboost ad SDK's example component, which the scenes hold on the
// "ChartboostExample" object. It shows no ad and never grants a reward: it only counts the requests.
using UnityEngine;

public class ChartboostExample : MonoBehaviour
{
    public int requests;

    public void showCharboostAdd()
    {
        requests++;
    }
}
