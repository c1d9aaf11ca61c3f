using UnityEngine;

namespace QuasaZa
{
    public class CharacterBase
    {
        /// <summary>
        /// 状态（老师：演示、修改 学生：一直）
        /// </summary>
        public Identity identity;

        /// <summary>
        /// 用户uid
        /// </summary>
        public string uid;

        /// <summary>
        /// 用户name
        /// </summary>
        public string name;

        /// <summary>
        /// Role字符串类型
        /// </summary>
        public string roleCode;
    }
}
