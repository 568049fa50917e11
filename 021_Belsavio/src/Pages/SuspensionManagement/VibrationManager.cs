/*
 * Decides whether a vibration of a given type may happen. It is refused when the game option
 * suppresses that type. It is also refused for 20 seconds after the last return from suspension,
 * and after construction, since the resume time starts at creation.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using TaskStateMachine;
using UnityEngine;

namespace Belsavio.Pages.SuspensionManagement
{
    public class VibrationManager
    {
        private readonly GameModel _game;

        private DateTime _resumedTime = DateTime.Now;
        private TimeSpan ElapsedTimeAfterResumption { get { return DateTime.Now - _resumedTime; } }

        public VibrationManager(ISuspend suspend, GameModel game)
        {
            _game = game;

            suspend.ReturnFromSuspend.Subscribe(_ =>
            {
                OnResume();
            });
        }

        private void OnResume()
        {
            _resumedTime = DateTime.Now;
        }


        public bool IsVibration(VibrationType tgt)
        {
            if (_game.Option.IsSuppressedVibration(tgt)) return false;

            // Strictly more than 20 seconds: at exactly 20 the answer is still false.
            return TimeSpan.FromSeconds(20) < ElapsedTimeAfterResumption;
        }

        public static void Vibrate()
        {
            // Checks only device support, not IsVibration, so callers decide beforehand whether to
            // vibrate.
            if (SystemInfo.supportsVibration)
                Handheld.Vibrate();
        }
    }
}
