/*
 * Gives a MonoBehaviour subclass T one live instance that survives scene loads. The first instance
 * to Awake, or the one Instance already found, is kept and marked DontDestroyOnLoad. Any later
 * copy is disabled, not destroyed, and skips AwakeInternal. On first use, Instance finds an
 * existing T in the scene or creates a GameObject for it.
 */
using System;
using GeneratedCommon.ApplicationModel;
using UnityEngine;
using Application = GeneratedCommon.ApplicationModel.Application;

namespace WelneLio
{
    public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
    {
        private static T _instance;
        private static readonly string SingletonName = typeof (T).Name + " Singleton";

        protected void Awake()
        {
            if (_instance == null || _instance == this)
            {
                _instance = (T) this;
                DontDestroyOnLoad(this);
            }
            else
            {
                enabled = false;
            }
            // Exceptions thrown by AwakeInternal go to the application's unhandled-exception
            // reporter instead of out of Awake.
            if(enabled) Invoke(AwakeInternal);
        }

        protected virtual void AwakeInternal(){}

        protected void Invoke(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Application.Current.ReportUnhandledException(e);
            }
        }

        public static T Instance
        {
            get 
            {
                T instance = _instance;
                if (instance == null)
                {
                    instance = FindOrCreateInstance();
                    _instance = instance;
                }
                return instance;
            }
        }

        private static T FindOrCreateInstance()
        {
            T instance = FindObjectOfType<T>();
            if (instance == null)
                return new GameObject(SingletonName).AddComponent<T>();
            else
                return instance;
        }
    }
}
