MCS = mcs -sdk:4.8-api -r:System.Windows.Forms
SRC = src/*.cs stubs/*.cs

.PHONY: deps test example

deps:
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel nunit-console xvfb xauth

test:
	$(MCS) -t:library -pkg:nunit -out:FlashDiskTests.dll $(SRC) tests/*.cs
	xvfb-run -a nunit-console -nologo -noresult FlashDiskTests.dll

example:
	$(MCS) -out:Example.exe $(SRC) example/Example.cs
	WMI_DATA=stubs/disks.txt mono Example.exe
