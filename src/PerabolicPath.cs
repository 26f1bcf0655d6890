/*
 * Moves a GameObject to a target with iTween, either straight or along a three-point bent path.
 * FollowTarget picks the mode, and Path builds the points for the bent route. The world-space
 * overload takes its time from the distance, grows the object near the end and reports completion
 * to the game manager. The local-space overload keeps the caller's time and z values.
 */
using UnityEngine;
using System.Collections.Generic;


public class PerabolicPath {


	public static void FollowTarget(GameObject obj,MovePath customPath,Vector3 TargetPosition,float TimeToTravel,Vector3 scale , Transform parent)
	{
		switch(customPath)
		{
			case MovePath.Linear:			

				iTween.MoveTo(obj,iTween.Hash("position",TargetPosition,"time",TimeToTravel));

			break;

			case MovePath.Perabolic:

				// The passed time is replaced by 0.05 seconds per unit of distance, so a distance
				// of 20 gives 1 second. The scale tween waits until 0.3 seconds before arrival and
				// lasts 0.3 seconds, so it ends as the move ends.
				TimeToTravel = Vector3.Distance(obj.transform.position,TargetPosition) * 0.05f;
				iTween.ScaleTo(obj,iTween.Hash("delay",TimeToTravel-0.3f,"x",1.171875f,"y",1.171875f,"time",0.3f));


				// On arrival iTween calls EndTweeen on the game manager's GameObject and passes
				// obj as the parameter.
				iTween.MoveTo(obj,iTween.Hash("path",Path(obj.transform.position,TargetPosition),"time",TimeToTravel,"easetype",iTween.EaseType.linear,"movetopath",false,"oncomplete","EndTweeen","oncompletetarget",JMFUtils.gm.gameObject,"oncompleteparams",obj));

				break;
		}
	}

	public static void FollowTarget(GameObject obj,MovePath customPath,Vector3 currentPos,Vector3 TargetPosition,float TimeToTravel)
	{
		switch(customPath)
		{
		case MovePath.Linear:			
			
			iTween.MoveTo(obj,iTween.Hash("position",TargetPosition,"time",TimeToTravel));
			
			break;
			
		case MovePath.Perabolic:
			
			// Path is called with ChangeZ false, so z values stay as given and the coordinates are
			// read as local.
			iTween.MoveTo(obj,iTween.Hash("path",Path(currentPos,TargetPosition,false),"time",TimeToTravel,"movetopath",false,"islocal",true));

			break;
		}
	}
	/// <summary>
	/// Returns exactly three points: start, one bend point and target. The bend point lies one
	/// division along x and drops below the start by the upward rise divided by the divisions,
	/// clamped to between 0 and 1.5. For start (0,0) and target (12,24) with 12 divisions, x is 1
	/// and the offset 2 clamps to 1.5, so the bend is at y = -1.5. When the target is lower, the
	/// offset clamps to 0.
	/// </summary>
	public static Vector3[] Path(Vector3 initialPos,Vector3 targetPos,bool ChangeZ=true)
	{
		List<Vector3> pathList = new List<Vector3> ();
		if(ChangeZ)
		{
			initialPos.z = -1;
			targetPos.z = -1;
		}

		int divisions = 12;

		pathList.Add (initialPos);
		
		if(!ChangeZ)
			divisions = 2; 

		Vector3 bendPoint = Vector3.zero;
		bendPoint.x = (initialPos.x +  ((targetPos.x - initialPos.x)/ divisions));

		float heightOffset = (targetPos.y  - initialPos.y) / divisions;

		heightOffset = Mathf.Clamp (heightOffset, 0.0f, 1.5f);

		bendPoint.y = (initialPos.y - heightOffset);

		bendPoint.z =  Mathf.Min(initialPos.z,targetPos.z);

		pathList.Add (bendPoint);


		
		pathList.Add (targetPos);

		return pathList.ToArray ();
	}


}
