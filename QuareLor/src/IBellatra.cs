namespace QuareLor
{
    using QuareLor.DO;
    using System;
    using System.Runtime.InteropServices;
    using Network;
    using QuareLor.CBIOS;
    using QuareLor.RFP;

    /// <summary>
    /// Предоставляет средства доступа к функциям Bellatra OS Runtime.
    /// </summary>
    [Guid("C561C3EB-8E72-402D-977F-3B4089E8BF44")]
    public interface IBellatra : IDisposable
    {
        /// <summary>
        /// Создает объект для управления криптобоксами, доступными через сеть.
        /// </summary>
        /// <returns>Созданный объект для управления криптобоксами, доступными через сеть.</returns>
        INetworkCBManager CreateNetworkCBManager();

        /// <summary>
        /// Создает объект для управления Bellatra OS Network Server. Этот сервер позволяет программам получать доступ к криптобоксам,
        /// подключенным к локальному компьютеру.
        /// </summary>
        /// <returns>Созданный объект для управления Bellatra OS Network Server.</returns>
        ILocalCBManager CreateLocalCBManager();

        /// <summary>
        /// Создает объект, позволящий приложению сканировать сеть для поиска Bellatra OS серверов.
        /// </summary>
        /// <returns>Созданный объект для проведения сетевого сканирования.</returns>
        IBellatraNetworkScaner CreateNetworkScaner();

        /// <summary>
        /// Создает объект для работы с ключами для шифрования в криптобоксе CBU-SC. 
        /// </summary>
        /// <returns>Созданный объект для работы с ключами для шифрования в криптобоксе CBU-SC.</returns>
        ICbuScRsaKey CreateCbuScRsaKey();

        /// <summary>
        /// Создает объект для работы с ключами для шифрования Bellatra OS.
        /// </summary>
        /// <returns>Созданный объект для работы с ключами для шифрования Bellatra OS.</returns>
        IBellatraRsaKey CreateBellatraRsaKey();

        /// <summary>
        /// Создает объект Rijndael ключа.
        /// </summary>
        /// <returns>Созданный объект Rijndael ключа.</returns>
        IRijndaelCryptKey CreateRijndaelCryptKey();

        /// <summary>
        /// Создает объект, позволяющий приложению соединяться с криптобоксом через порт.
        /// </summary>
        /// <param name="uriBox">URI криптобокса.</param>
        /// <returns>Созданный объект, с помощью которого соединяется с криптобоксом через порт.</returns>
        ICryptobox OpenBox(Uri uriBox);
        /// <summary>
        /// Создает объект, позволящий приложению соединяться с приложением в криптобоксе через порт.
        /// </summary>
        /// <param name="uriBox">URI криптобокса.</param>
        /// <param name="appID">AppID приложения.</param>
        /// <returns>Созданный объект, с помощью которого соединяется с приложением в криптобоксе через порт. </returns>
        ICryptobox OpenBox(Uri uriBox, int appID);

        /// <summary>
        /// Создает объект для работы с разделом криптобокса.
        /// </summary>
        /// <returns>Созданный объект для работы с разделом криптобокса.</returns>
        IPartition CreatePartition();

        /// <summary>
        /// Создает объект для работы с защищённым разделом криптобокса.
        /// </summary>
        /// <param name="type">Тип защищённого раздела.</param>
        /// <returns>Созданный объект для работы с защищённым разделом криптобокса.</returns>
        IDataObject CreateDataObject(DOType type);

        /// <summary>
        /// Создает объект для работы с ЭЦП для доступа к защищённым разделам памяти криптобокса.
        /// </summary>
        /// <returns>Созданный объект для работы с ЭЦП для доступа к защищённым разделам памяти криптобокса.</returns>
        ICDOSignature CreateCDOSignature();

        /// <summary>
        /// Создает объект, позволяющий работать с ключами и протоколом Rums (Remote Update Management System).
        /// </summary>
        /// <returns>Созданный объект, позволяющий работать с ключами и протоколом Rums (Remote Update Management System).</returns>
        IRumsManager CreateRumsManager();
    }
}
