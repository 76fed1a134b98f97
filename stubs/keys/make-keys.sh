#!/bin/bash
# Makes the test key set of the signing stand-in with Debian's openssl (see README.md here):
# self-signed RSA certificates (no CA) as DER .cer files and their keys as PKCS#12 .pfx files
# (PBE-SHA1-3DES, which Mono reads). Run from anywhere; it writes into this folder.
set -e
cd "$(dirname "$0")"
mk() { # name extensions codes drfo edrpou password subject
  openssl req -new -newkey rsa:2048 -nodes -keyout "$1.key" -out "$1.csr" -utf8 -subj "$7" 2>/dev/null
  CODES=$3 DRFO=$4 EDRPOU=$5 openssl x509 -req -in "$1.csr" -signkey "$1.key" -days 3650 \
    -set_serial "0x$(openssl rand -hex 8)" -extfile keys.cnf -extensions "$2" -out "$1.pem" 2>/dev/null
  openssl x509 -in "$1.pem" -outform DER -out "$1.cer"
  openssl pkcs12 -export -inkey "$1.key" -in "$1.pem" -name "$1" -keypbe PBE-SHA1-3DES \
    -certpbe PBE-SHA1-3DES -macalg sha1 -passout "pass:$6" -out "$1.pfx"
  rm -f "$1.key" "$1.csr" "$1.pem"
}
mk petrenko signer drfo 3012345678 0 Test1234 \
  "/C=UA/ST=Київська/L=Київ/CN=Петренко Петро Петрович/SN=Петренко/GN=Петро Петрович"
mk ivanenko signer drfo_edrpou 2987654321 12345678 Test1234 \
  "/C=UA/ST=Харківська/L=Харків/O=ТОВ \"Тестова фірма\"/OU=Дирекція/title=Директор/CN=Іваненко Іван Іванович/SN=Іваненко/GN=Іван Іванович/emailAddress=ivanenko@example.com"
mk stamp stamp edrpou 0 12345678 Test1234 \
  "/C=UA/ST=Харківська/L=Харків/O=ТОВ \"Тестова фірма\"/CN=ТОВ \"Тестова фірма\""
mk server server drfo 0 0 Server1234 "/C=UA/O=Тестовий реєстр/CN=Тестовий сервер реєстру"
