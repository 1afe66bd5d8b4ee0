// Stand-in for the Outline Effect asset's cakeslice.Outline component; the game only names the type.
// Not the asset's code.
using UnityEngine;

namespace cakeslice
{
	public class Outline : MonoBehaviour { }
}
