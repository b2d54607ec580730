/*
 * Runs one timed camera move. The field of view follows a zoom value that moves from a start value
 * to an end value, holds, then moves back, while the camera turns toward a target and later back
 * to its starting rotation. The main camera and look-at target must be set before setParamList,
 * since began reads both. Update advances on unscaled time, so slowing Time.timeScale does not
 * stretch the move, and end restores the original field of view and rotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    class CameraZoomAndRotateEffect : IStageEffectInterface
    {
        private bool _isActive = false;

        private float _currZoom = 36.0f;

        private float _frontZoomOffset = 0.0f;

        private float _backZoomOffset = 0.0f;

        private float _totalTime = 0.0f;
        
        private float _time = 0.0f;

        private float _oldFieldOfView = 36.0f;

        private Camera _mainCamera = null;
        
        private Transform _lookAtTarget = null;

        private Quaternion _frontQuaternion = Quaternion.identity;

        private Quaternion _backQuaternion = Quaternion.identity;

        private List<float> _param = new List<float>();

        public void setMainCamera(Camera mainCamera)
        {
            _mainCamera = mainCamera;
        }

        public void setLookAtTarget(Transform lookAtTarget)
        { 
            _lookAtTarget = lookAtTarget;
        }

        /// <summary>
        /// Ignored while a move is running or when the list is empty, so a new move cannot
        /// interrupt the current one.
        /// </summary>
        public void setParamList(List<string> paramList)
        {
            if (_isActive == true)
            {
                return;
            }

            if (paramList.Count <= 0)
            {
                return;
            }

            began(paramList);
        }

        public void Update()
        {
            if (_isActive == false)
            {
                return;
            }

            // The move ends on the first Update after the elapsed time passes the total.
            if (_time > _totalTime)
            {
                end();
                return;
            }

            _mainCamera.fieldOfView = computeZooming();
            _mainCamera.transform.rotation = computeRotate();
            _time += Time.unscaledDeltaTime;
            return;
        }

        private float computeZooming()
        {
            // The field of view is a quadratic of the zoom: [0]*z*z + [1]*z + [2]. It is computed
            // before the zoom changes, so each frame shows the previous zoom. Example:
            // coefficients 0, 1, 0 make the field of view equal the zoom.
            float result = (float)(Math.Pow(_currZoom, 2) * _param[0] + _param[1] * _currZoom + _param[2]);
            // The zoom grows until [6] of the total time has passed and shrinks after [6] + [7];
            // in between it holds.
            if (_time <= _totalTime * _param[6])
            {
                _currZoom += _frontZoomOffset * Time.unscaledDeltaTime;
            }
            else if(_time > _totalTime * (_param[6] + _param[7]))
            {
                _currZoom -= _backZoomOffset * Time.unscaledDeltaTime;
            }
            return result;
        }

        private Quaternion computeRotate()
        {
            Quaternion toRotation;
            float lerpRatio = 0;

            // The turn toward the target runs over the first [8] of the time and the turn back
            // after [8] + [9]. In between, the rotation is left as it is.
            if (_time <= _totalTime * _param[8])
            { 
                toRotation = _frontQuaternion;
                lerpRatio = 1 / (_totalTime * _param[8]);
            }
            else if (_time > _totalTime * (_param[8] + _param[9]))
            {
                toRotation = _backQuaternion;
                lerpRatio = 1 / (_totalTime * _param[9]);
            }
            else
            {
                return _mainCamera.transform.rotation;
            }
            // Slerp with a per-frame fraction eases toward the goal rather than reaching it at a
            // set moment; end sets the back rotation exactly.
            return Quaternion.Slerp(_mainCamera.transform.rotation, toRotation, Time.unscaledDeltaTime * lerpRatio);
        }

        private void began(List<string> paramList)
        {
            _isActive = true;

            // Every value is parsed, and indexes up to [9] are read, so ten values are needed.
            for (int i = 0; i < paramList.Count; i++)
            {
                _param.Add(float.Parse(paramList[i]));
            }

            _oldFieldOfView = _mainCamera.fieldOfView;
            _currZoom = _param[3];
            _totalTime = _param[5];
            _time = 0;

            // The gap from the start zoom to the end zoom is spread over each phase. For example, 30
            // and 40 over 2 s with [6]=0.25 gives 10/0.5 = 20 per second.
            float zoomGap = _param[4] - _param[3];
            _frontZoomOffset = zoomGap / (_param[6] * _totalTime);
            // The back phase covers the time left after [6] and [7], so the zoom returns by the
            // same gap it gained.
            _backZoomOffset = zoomGap / ((1 - _param[6] - _param[7]) * _totalTime);
            // Both turning goals are fixed at the start: toward where the target is now, and back
            // to the current rotation.
            _frontQuaternion = Quaternion.LookRotation(_lookAtTarget.position - _mainCamera.transform.position);
            _backQuaternion = _mainCamera.transform.rotation;
        }

        private void end()
        {
            _isActive = false;
            // Cleared because began appends, so the next move's values start again at index 0.
            _param.Clear();
            _mainCamera.fieldOfView = _oldFieldOfView;
            _mainCamera.transform.rotation = _backQuaternion;
        }
    }
}
