/*
 * Amplify Color base exposed as an image effect that also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[ImageEffectTransformsToLDR]
[AddComponentMenu( "Image Effects/Amplify Color" )]
public sealed class AmplifyColorEffect : AmplifyColorBase
{ }
