namespace QuareLor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Security.Cryptography;

    /// <summary>
    /// Предоставляет средство работы с ключом RSA у Bellatra OS Runtime.
    /// </summary>
    [Guid("A36A5B9F-1A1B-4B2F-B0C0-B2030C5AFBD9")]
    public interface IBellatraRsaKey
    {
        /// <summary>
        /// Получает или задает RSA модуль.
        /// </summary>
        byte[] Modulus { get; set; }
        /// <summary>
        /// Получает или задает RSA показатель степени.
        /// </summary>
        byte[] Exponent { get; set; }
        /// <summary>
        /// Задает значения для RSA модуля и показателя степени.
        /// </summary>
        /// <param name="assymKey">Записи, содержащие информацию об RSA - модуле и показателе степени.</param>
        void Import(RSAParameters assymKey);
        /// <summary>
        /// Шифрует данные с помощью публичного RSA ключа и Meldavia паддинга.
        /// </summary>
        /// <param name="data">Данные.</param>
        /// <returns>Зашифрованные данные.</returns>
        byte[] PublicEncryptMeldaviaPadding([ReadOnlyArray] byte[] data);
        /// <summary>
        /// Шифрует данные с помощью приватного RSA ключа и Meldavia паддинга.
        /// </summary>
        /// <param name="data">Данные.</param>
        /// <returns>Зашифрованные данные.</returns>
        byte[] PrivateEncryptMeldaviaPadding([ReadOnlyArray]byte[] data);
        /// <summary>
        /// Дешифрует данные с помощью публичного RSA ключа и Meldavia паддинга.
        /// </summary>
        /// <param name="encdata">Данные.</param>
        /// <returns>Дешифрованные данные.</returns>
        byte[] PublicDecryptMeldaviaPadding([ReadOnlyArray] byte[] encdata);
        /// <summary>
        /// Дешифрует данные с помощью приватного RSA ключа и Meldavia паддинга.
        /// </summary>
        /// <param name="encdata">Данные.</param>
        /// <returns>Дешифрованные данные.</returns>
        byte[] PrivateDecryptMeldaviaPadding([ReadOnlyArray] byte[] encdata);
    }
}
