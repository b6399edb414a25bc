/*
 * A lazily created singleton that queues JSON config files into a resource bag, loads them, and
 * indexes the loaded assets by id for lookup. Callers first register files with AddConfigResource
 * and then call load. When the bag reports completion, the handler unsubscribes itself, fills the
 * dictionary, sets the loaded flag and fires onConfigLoadComplete. Lookups made before that point
 * log an error and return null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
    
    public class DataManager
    {
    static DataManager _Instance;
    /// <summary>
    /// Keyed by each asset's id, so a later asset with the same id replaces the earlier one.
    /// </summary>
    private Dictionary<string, ResourceInfo> dicConfig = new Dictionary<string, ResourceInfo>();

    /// <summary>
    /// Fetched from ResourceManager under the name "config" when the instance is constructed.
    /// </summary>
    public ResourceBag configBag = ResourceManager.getResourceBag("config");
        [HideInInspector]
        public Action onConfigLoadComplete;
        private bool isLoaded;
        public DataManager()
        {
            isLoaded = false;
           
        }

        /// <summary>
        /// No locking is done here, so the first caller creates the single instance.
        /// </summary>
        public static DataManager GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new DataManager();
            }
            return _Instance;
        }

        /// <summary>
        /// isLoaded is not reset, so a lookup after Clear logs the missing-file error rather than
        /// the load-failure one.
        /// </summary>
        public void Clear()
        {
            foreach (ResourceInfo info in dicConfig.Values)
            {
                info.dispose();
            }
            dicConfig.Clear();
        }

        public void AddConfigResource(string name)
        {
            // For example, name "item" is used as both of the first two arguments, with the path
            // "config/item.json".
            JSONInfo info = new JSONInfo(name, name, 1, "config/" + name + ".json");
            configBag.addResource(info,1);
        }

        public void load()
        {
            // The handler removes itself on the first completion, so each call to load gets one
            // callback.
            configBag.mLoadedCompleteHandler += onLoadedCompleteHandler;
            configBag.CreateEnd();
        }

        private void onLoadedCompleteHandler(ResourceBag bag)
        {
            configBag.mLoadedCompleteHandler -= onLoadedCompleteHandler;
            List<ResourceInfo> assets = bag.mCollectAssets;
            for (int i = 0; i < assets.Count; i++)
            {
                // Removing before adding keeps the newest asset for a duplicate id, where a plain
                // Add would throw.
                if (dicConfig.ContainsKey(assets[i].id))
                {
                    dicConfig.Remove(assets[i].id);
                }
                dicConfig.Add(assets[i].id, assets[i]);
            }

            isLoaded = true;

            if (onConfigLoadComplete != null)
            {
                onConfigLoadComplete();
            }
        }

        private void InitConfig()
        {
        }

        /// <summary>
        /// Returns null in two cases, before loading finishes and for an unknown id, and logs a
        /// different error for each.
        /// </summary>
        public ResourceInfo getStringByConfigId(string configId)
        {
            if (isLoaded)
            {
                if (dicConfig.ContainsKey(configId))
                {
                    return dicConfig[configId];
                }
                else
                {
                    LogUtil.error(configId + "配置文件不存在");
                    return null;
                }
            }
            else
            {
                LogUtil.error(configId + "配置文件加载失败");
                return null;
            }
        }
    }
