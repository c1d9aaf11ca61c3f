/*
 * Concrete subclass of CloudRecoAbstractBehaviour that adds nothing and can be attached as a
 * component.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Vuforia
{
	public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
	{
	}
}
