/*
 * Moves a flying effect along a curved Catmull-Rom path from the attacker's bind point to the
 * target's end point over a fixed 0.7 time units. The constructor binds the object, records the
 * start and end, builds a node list and turns it into a CRSpline through GeneratePath, then
 * attaches a Bullet. The node list comes from a BezierEditor component if the object has one, else
 * from one default offset point. Each OnUpdate eases progress quadratically, samples the spline
 * and advances the timer; once progress reaches 1 it calls CheckEnd on every frame. The index
 * argument picks one of four bend directions, so sibling projectiles fan out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class CurveFly : BaseFlyController
    {
        /// <summary>
        /// Editor point coordinates are divided by this, so a coordinate of 10 maps to the full
        /// start-to-end span on that axis and 5 maps to half of it.
        /// </summary>
        private const float BezierFactor = 10;

        private Character m_owner;
        private Character m_attacker;
        private Character m_target;
        private float elapse_time;
        private Vector3 m_StartPoint;
        private Vector3 m_EndPoint;
        private float m_Percentage;
        /// <summary>
        /// Flight duration in the units returned by TimeHelper.GetSystemDeltaTime; UpdatePercentage
        /// divides the running time by it.
        /// </summary>
        private float m_Time = 0.7f;
        /// <summary>
        /// Progress added when sampling the look-ahead point; it is read only while m_OrientToPath
        /// is set.
        /// </summary>
        private float m_LookAhead = 0.05f;
        public List<Vector3> m_NodeList;

        private Transform m_FlyTransform;
        private CRSpline m_Path;
        private Vector3 m_PreUpdate;
        private Vector3 m_PostUpdate;
        private bool m_OrientToPath = false;
        private Vector3 m_LookTarget;
        private bool m_UseRealTime = false;
        private bool m_Reverse = false;
        private float m_RunningTime;
        private float m_LastRealTime;
        public float m_Speed;
        
        /// <summary>
        /// Single default control-point offset from the start, scaled component-wise by the chosen
        /// direction in InitDefaultNodes.
        /// </summary>
        private static Vector3[] m_OffsetPoints = new Vector3[] {new Vector3(0.52f,0.91f,0.91f)};
        /// <summary>
        /// Per-projectile bend directions chosen by index modulo 4: x is always 1 and the bend goes
        /// along +y, -y, +z or -z.
        /// </summary>
        private static Vector3[] m_FixPosition = new Vector3[] {new Vector3(1,1,0),new Vector3(1,-1,0),new Vector3(1,0,1),new Vector3(1,0,-1)};
        public CurveFly(GameObject flyObj, Character owner, Character attacker, Character target, SkillCfgWraper cfg, int index, CallbackDelegate flyCallBack)
        {
            m_owner = owner;
            m_attacker = attacker;
            m_target = target;

            m_FlyTransform = flyObj.transform;
            elapse_time = 0f;

            var cfgEffect = cfg.GetEffectCfg();
            // The bind call must run first, because the start point and the end-point lookup both
            // read the fly object's position after it.
            EffectPrefabLoader.InitFlyBindInfo(attacker, flyObj, cfgEffect.EffectFlyStartPoint);
            m_StartPoint = flyObj.transform.position;
            m_EndPoint = FlyEffectHelper.GetEndPostion(target,cfgEffect,flyObj.transform.position);
            // Node building needs both endpoints; GeneratePath inside it compares the object's
            // position with the start node, and here they are equal.
            InitNodes(flyObj,index);
            initBullet(flyObj, target, cfg);

            FlyCallback = flyCallBack;
        }

        private void InitNodes(GameObject flyObj,int index)
        {
            // Example: index 5 gives 5 % 4 = 1, so the direction is (1,-1,0).
            var fixPosition = m_FixPosition[index % m_FixPosition.Length];
            var bezierEditor = flyObj.GetComponent<BezierEditor>();
            // A BezierEditor on the effect object takes precedence over the built-in offset.
            if (bezierEditor)
            {
                InitBezierNodes(fixPosition,bezierEditor);
            }
            else
            {
                InitDefaultNodes(fixPosition);  
            }
        }

        private void InitDefaultNodes(Vector3 direction)
        {
            m_NodeList = new List<Vector3>();
            m_NodeList.Add(m_StartPoint);
            for (int i = 0; i < m_OffsetPoints.Length; i++)
            {
                // Example: direction (1,1,0) turns the offset into (0.52,0.91,0), so the lone
                // middle node sits 0.52 along x and 0.91 above the start, and the z term is
                // dropped.
                var point = new Vector3(m_OffsetPoints[i].x * direction.x, m_OffsetPoints[i].y * direction.y, m_OffsetPoints[i].z * direction.z);
                point = point + m_StartPoint;
                m_NodeList.Add(point);
            }
            m_NodeList.Add(m_EndPoint);   
            GeneratePath();  
        }

        private void InitBezierNodes(Vector3 direction,BezierEditor bezierEditor)
        {
            m_NodeList = new List<Vector3>();
            m_NodeList.Add(m_StartPoint);
            var distance = Vector3.Distance(m_StartPoint, m_EndPoint);
            var index = 0;
            for (var i = 0; i < bezierEditor.bezierList.Count; i++)
            {
                var item = bezierEditor.bezierList[i];
                // Takes the first band whose [minDistance, maxDistance) range contains the
                // start-to-end distance; if no band matches, index stays 0 and the first band is
                // used.
                if (distance >= item.minDistance && distance < item.maxDistance)
                {
                    index = i;
                    break;
                }
            }
            var tr = m_EndPoint - m_StartPoint;
            // Skips the first and last editor points because the real start and end are added
            // around this loop; only interior points become control nodes.
            for (int i = 1; i < bezierEditor.bezierList[index].pointInfo.Count-1; i++)
            {
                var itemPos = bezierEditor.bezierList[index].pointInfo[i].position;
                // Each axis scales the start-to-end vector by point/10 and by the direction sign.
                // Example: tr (5,0,10), point (2,4,5) and direction (1,0,1) give (1,0,5); an axis
                // where tr or the direction is 0 adds nothing.
                var point = new Vector3(tr.x * (itemPos.x / BezierFactor) * direction.x, tr.y * (itemPos.y / BezierFactor) * direction.y, tr.z * (itemPos.z / BezierFactor) * direction.z);
                point = point + m_StartPoint;
                m_NodeList.Add(point);   
            }
            m_NodeList.Add(m_EndPoint);
            GeneratePath();
        }

        private void initBullet(GameObject flyObject, Character targetP, SkillCfgWraper skillCfgWraperP)
        {
            m_Bullet = flyObject.GetComponent<Bullet>();
            if (m_Bullet == null)
            {
                m_Bullet = flyObject.AddComponent<Bullet>();
            }
            m_Bullet.Init(m_attacker, targetP, skillCfgWraperP, SkillBulletTargetSelector.Instance.FindBulletTargetList(skillCfgWraperP.GetEffectCfg(), m_attacker, targetP));
        }

        private void GeneratePath()
        {
            Vector3[] oldPath = m_NodeList.ToArray();
			Vector3[] newPath = new Vector3[oldPath.Length];
			Array.Copy( oldPath, newPath, oldPath.Length );

            // If the object is not at the first node, its current position is inserted before it,
            // so the array needs three extra slots instead of two; offset is then reused as the
            // copy position, 2 or 1.
            bool looping = (m_FlyTransform.position != newPath[0]);
            int offset = looping ? 3 : 2;
			Vector3[] path = new Vector3[newPath.Length + offset];
			if(looping) {
				path[1] = m_FlyTransform.position;
				offset = 2;
			}
			else {
				offset = 1;
			}
			
			Array.Copy(newPath, 0, path, offset, newPath.Length);
			
			// Insert start and end control points
			path[0] = path[1] + (path[1] - path[2]);
			// Both phantom points mirror their neighbouring real point. For example, p1 (0,0,0)
			// and p2 (1,0,0) give path[0] (-1,0,0), so the curve leaves the first node heading
			// toward the second.
			path[path.Length - 1] = path[path.Length - 2] + (path[path.Length - 2] - path[path.Length - 3]);
			
			//Redefine variables used to apply follow constraint
			if(path[1] == path[path.Length - 2]) {
				// If the first and last real points coincide, the path is treated as closed: the
				// phantom ends take the wrapped neighbours so the curve joins smoothly.
				Vector3[] looperPath = new Vector3[path.Length];
				Array.Copy(path, looperPath, path.Length);
				
				looperPath[0] = looperPath[looperPath.Length - 3];
				looperPath[looperPath.Length - 1] = looperPath[2];
				path = new Vector3[looperPath.Length];
				Array.Copy(looperPath, path, looperPath.Length);
			}

            // CRSpline copies the array, so later changes to path do not reach the spline.
            m_Path = new CRSpline(path);   
        }

        
        
        private float PathLength( Vector3[] path ) {
			float pathLength = 0;
				
			Vector3[] vectors = PathControlPointGenerator(path);
				
			Vector3 prevPt = Interp(vectors, 0);
				
			int SmoothAmount = path.Length * 20;
			for ( int i = 1; i <= SmoothAmount; i++ ) {
				float pm = (float) i / SmoothAmount;
				Vector3 currPt = Interp( vectors, pm );
				pathLength += Vector3.Distance(prevPt,currPt);
				prevPt = currPt;
			}
				
			return pathLength;
		}
        
        private Vector3[] PathControlPointGenerator( Vector3[] path ) {
			Vector3[] suppliedPath;
			Vector3[] vector3s;
			
			//create and store path points:
			suppliedPath = path;
				
			//populate calculate path;
			int offset = 2;
			vector3s = new Vector3[suppliedPath.Length + offset];
			Array.Copy(suppliedPath, 0, vector3s, 1, suppliedPath.Length);
				
			//populate start and end control points:
			vector3s[0] = vector3s[1] + (vector3s[1] - vector3s[2]);
			vector3s[vector3s.Length - 1] = vector3s[vector3s.Length - 2] + (vector3s[vector3s.Length - 2] - vector3s[vector3s.Length - 3]);
			
			//is this a closed, continuous loop? yes? well then so let's make a continuous Catmull-Rom spline!
			if(vector3s[1] == vector3s[vector3s.Length - 2]) {
				Vector3[] tmpLoopSpline = new Vector3[vector3s.Length];
				Array.Copy(vector3s, tmpLoopSpline, vector3s.Length);
				tmpLoopSpline[0]=tmpLoopSpline[tmpLoopSpline.Length - 3];
				tmpLoopSpline[tmpLoopSpline.Length - 1]=tmpLoopSpline[2];
				vector3s = new Vector3[tmpLoopSpline.Length];
				Array.Copy(tmpLoopSpline, vector3s, tmpLoopSpline.Length);
			}	
			
			return(vector3s);
		}

        private static Vector3 Interp( Vector3[] pts, float t ) {
				int numSections = pts.Length - 3;
				int currPt = Mathf.Min(Mathf.FloorToInt(t * (float) numSections), numSections - 1);
				float u = t * (float) numSections - (float) currPt;
				
				Vector3 a = pts[currPt];
				Vector3 b = pts[currPt + 1];
				Vector3 c = pts[currPt + 2];
				Vector3 d = pts[currPt + 3];
				
				return 0.5f * ( ( -a + 3f * b - 3f * c + d ) * ( u * u * u ) + ( 2f * a - 5f * b + 4f * c - d ) * ( u * u ) + ( -a + c ) * u + 2f * b );
		}

        /// <summary>
        /// Quadratic ease-in, start + (end-start)*value². With 0 and 1 it returns value², so half
        /// the time covers a quarter of the spline parameter.
        /// </summary>
        private float ease(float start, float end, float value)
		{
			end -= start;
			return end * value*value + start;
		}

        private void ApplyMoveToPathTargets()
        {
            m_PreUpdate = m_FlyTransform.position;
            float lerpVar = ease(0.0f,1.0f,m_Percentage);
            // Samples by spline parameter, not arc length, so the apparent speed also depends on
            // node spacing; the clamp keeps the sample inside [0,1].
            m_FlyTransform.position = m_Path.Interp(Mathf.Clamp(lerpVar, 0f, 1f));
            // The look-ahead target is computed only when m_OrientToPath is set; it starts false
            // and nothing here changes it.
            if (m_OrientToPath)
            {
                float lookAheadVar = ease(0.0f,1.0f,Mathf.Min(1f, m_Percentage+m_LookAhead));
                m_LookTarget = m_Path.Interp(Mathf.Clamp(lookAheadVar, 0f, 1f));
            }
            m_PostUpdate = m_FlyTransform.position;
        }

        private void UpdatePercentage()
        {
            // Real-time mode adds the wall-clock time since the previous call; the default branch
            // adds TimeHelper's frame delta.
            if (m_UseRealTime)
            {
                m_RunningTime += (Time.realtimeSinceStartup - m_LastRealTime);
            }
            else
            {
                m_RunningTime += TimeHelper.GetSystemDeltaTime();
            }
				
            // Reverse mode runs progress down from 1. Both flags stay false here, so progress is
            // runningTime / 0.7; for example, 0.35 gives 0.5.
            if (m_Reverse)
            {
                m_Percentage = 1.0f - m_RunningTime / m_Time;
            }
            else
            {
                m_Percentage = m_RunningTime / m_Time;
            }
				
            m_LastRealTime = Time.realtimeSinceStartup;
        }

        public override void OnUpdate()
        {
            // Position is applied before the timer advances, so each frame shows the progress of
            // the previous one and the first frame sits at the start point.
            if (m_Percentage < 1f)
            {
                ApplyMoveToPathTargets();
                UpdatePercentage();
            }
            else
            {
                CheckEnd();
            }
        }

        /// <summary>
        /// Uniform Catmull-Rom spline over its own copy of the points; the first and last entries
        /// are phantom control points that the curve does not pass through.
        /// </summary>
        private class CRSpline 
        {
            public Vector3[] pts;
            public CRSpline( params Vector3[] pts ) 
            {
                this.pts = new Vector3[pts.Length];
                Array.Copy(pts,this.pts,pts.Length);
            }
            public Vector3 Interp( float t ) {
                // t is split into equal sections, one per pair of adjacent real points. Example: 5
                // points give 2 sections; t=0.75 gives currPt 1 and u 0.5, between pts[2] and
                // pts[3]; t=1 clamps to section 1 with u 1 and returns pts[3].
                int numSections = pts.Length - 3;
                int currPt = Mathf.Min(Mathf.FloorToInt(t * (float) numSections), numSections - 1);
                float u = t * (float) numSections - (float) currPt;
				
                Vector3 a = pts[currPt];
                Vector3 b = pts[currPt + 1];
                Vector3 c = pts[currPt + 2];
                Vector3 d = pts[currPt + 3];
				
                // Catmull-Rom blend: it returns b at u=0 and c at u=1, with tangents taken from a
                // and d.
                return 0.5f * ( ( -a + 3f * b - 3f * c + d ) * ( u * u * u ) + ( 2f * a - 5f * b + 4f * c - d ) * ( u * u ) + ( -a + c ) * u + 2f * b );
            }
        }
    }
}
