using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace QuasaZa
{
    /// <summary>
    /// 角色管理即：登陆游戏的用户
    /// </summary>
    public class CharacterManager : Singleton<CharacterManager>
    {
        /// <summary>
        /// Copied from the user manager in InitManager; AddCharacter compares uids against it to
        /// find the local user.
        /// </summary>
        public string deviceId;
        /// <summary>
        /// 角色类型结构体
        /// 类型：字符串
        /// 角色名：字符串
        /// 位置：vector3
        /// </summary>
        public Dictionary<string, CharacterBase> characters = new Dictionary<string, CharacterBase>();
        /// <summary>
        /// 本人
        /// </summary>
        public CharacterBase me;
        /// <summary>
        /// 本人状态
        /// </summary>
        public CharacterState meState;
        /// <summary>
        /// 课程号
        /// </summary>
        public string ClassId;

        private float syncTime = 0;
        /// <summary>
        /// 统计Playe的个数
        /// </summary>
        public int playeCount = 0;

        /// <summary>
        /// 初始化
        /// 获取UID等
        /// </summary>
        public bool InitManager()
        {
            deviceId = UserManager.Instance.deviceId;

            return true;
        }
        /// <summary>
        /// 初始化角色
        /// </summary>
        public bool CreateManager()
        {
            return true;
        }
        /// <summary>
        /// 更新信息
        /// </summary>
        public bool UpdateManger()
        {
            return true;
        }

        /// <summary>
        /// 增加角色
        /// </summary>
        public bool AddCharacter(string uid, string identity,string name)
        {
            // A uid that already exists is neither re-added nor counted again, so playeCount stays
            // equal to the number of distinct uids.
            if (characters.ContainsKey(uid))
            {//相同角色更新
                UpdateCharacter(uid, identity, name);
            }
            else
            {//不同角色则新增
                CharacterBase character = new CharacterBase();
                character.uid = uid;
                character.name = name;
                character.identity = CommonUtile.String2Identity(identity);
                //设置本人角色
                if (uid == deviceId)
                {
                    // The local user becomes me only when they are added after InitManager has set
                    // deviceId.
                    me = character;
                }

                characters.Add(uid, character);
                // Kept in step with the dictionary by hand; any other edit to characters must
                // adjust this too.
                playeCount++;
            }
            return true;
        }
        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="uid"></param>
        public bool DelCharacter(string uid)
        {
            // Removing an unknown uid returns false and leaves the count unchanged. me is not
            // cleared when the local user is removed.
            if (!characters.ContainsKey(uid))//无相同角色
            {
                return false;
            }
            characters.Remove(uid);
            playeCount--;
            return true;
        }
        /// <summary>
        /// 更新角色状态信息
        /// </summary>
        /// <param name="uid"></param>
        public bool UpdateCharacter(string uid, string identity, string name)
        {
            characters[uid].name = name;
            characters[uid].identity = CommonUtile.String2Identity(identity);
            return true;
        }

        /// <summary>
        ///     修改自己的状态
        /// </summary>
        /// <param name="state"></param>
        public void ChangeMyState(CharacterState state)
        {
            meState = state;
        }
        /// <summary>
        /// 获取当前状态
        /// </summary>
        /// <returns></returns>
        public CharacterState GetMyState()
        {
            return meState;
        }
        /// <summary>
        /// 等待特定状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public IEnumerator WaitState(CharacterState state)
        {
            while (meState != state) yield return null;
        }
        /// <summary>
        /// 进入场景
        /// </summary>
        public void EnterScene()
        {
        }

        /// <summary>
        /// 进入场景
        /// </summary>
        /// <param name="uid"></param>
        public void EnterScene(string uid)
        {
        }
    }
}
