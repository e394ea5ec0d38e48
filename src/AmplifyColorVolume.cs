/*
 * Amplify Color volume component that always comes with a BoxCollider.
 */
using UnityEngine;

[RequireComponent( typeof( BoxCollider ) )]
[AddComponentMenu( "Image Effects/Amplify Color Volume" )]
public class AmplifyColorVolume : AmplifyColorVolumeBase
{ }
